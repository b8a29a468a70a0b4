/*
 * Runs the character shop screen. One entry of Vehicles is shown at a time and the arrows step
 * through them. Each entry is either free to select or locked behind a price paid from the saved
 * "Cash" value. Ownership is saved per entry as "Vehicle{i}Status", where 1 means owned, and entry
 * 0 is always marked owned. DefaultVehicle is the shown index that every button handler works on.
 * Selecting an owned entry saves it as "SelectedChar" and loads the level selection scene after a
 * short loading screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharacterSelectionScript : MonoBehaviour
{
	public Text cashText;
	public Text VehiclePriceText;
	public GameObject BuyButton;
	public GameObject SelectButton;
	public GameObject Locked;
	public GameObject VideoButton;
	public GameObject BuyDialog;
	public GameObject NotEnoughCashDialog;
	public GameObject Loading;
	public GameObject right;
	public GameObject left;
	private int DefaultVehicle;
	/// <summary>
	/// Prices skip the free first entry: entry i costs VehiclePrices[i - 1], so entry 3 uses
	/// VehiclePrices[2].
	/// </summary>
	public int[] VehiclePrices;
	public GameObject[] Vehicles;


	void Awake ()
	{
		// The shown index always starts at 0, and the saved "SelectedVehicle" is reset to match.
		PlayerPrefs.SetInt ("SelectedVehicle", 0);
		DefaultVehicle = 0;
		Time.timeScale = 1;
		HideAllVehicles ();
		Vehicles [0].SetActive (true);

		cashText.text = " " + PlayerPrefs.GetInt ("Cash");
		PlayerPrefs.SetInt ("Vehicle0Status", 1);
		// Entry 0 is marked owned just above, so this loop always hides the lock and clears the
		// price at least once. This matches the first entry being shown.
		for (int i = 0; i < Vehicles.Length; i++) {
			if (PlayerPrefs.GetInt ("Vehicle" + i + "Status") == 1) {
				Locked.SetActive (false);
				VehiclePriceText.text = string.Empty;
			}
		}
	}
	void Start ()
	{
		int musicInt=PlayerPrefs.GetInt("Music");
		// Any saved value other than 1 counts as off and is rewritten as 0.
		if(musicInt==1){
			print("ONNN");
			AudioListener.volume = 1;
			PlayerPrefs.SetInt ("Music", 1);
		}else{
			print("OFFF");
			AudioListener.volume = 0;
			PlayerPrefs.SetInt ("Music", 0);
		}

		Time.timeScale = 1;
	}
	void Update ()
	{
		// Disabling the arrow at either end keeps LeftClicked and RightClicked from stepping
		// outside Vehicles. The check runs every frame.
		if (DefaultVehicle ==Vehicles.Length-1) {
			right.GetComponent<Button> ().enabled = false;
		}
		else {
			right.GetComponent<Button> ().enabled = true;
		}
		if (DefaultVehicle == 0) {
			left.GetComponent<Button> ().enabled = false;
		}
		else {
			left.GetComponent<Button> ().enabled = true;
		}
		
	}

	public void BackButtonClicked ()
	{
		Application.LoadLevel ("MainMenu");
	}
	void HideAllVehicles ()
	{
		
		for (int i = 0; i < Vehicles.Length; i++) {
			Vehicles [i].SetActive (false);
		}
	}

	public void LeftClicked ()
	{
		DefaultVehicle--;
		HideAllVehicles ();
		Vehicles [DefaultVehicle].SetActive (true);
		showVehicleInfo (DefaultVehicle);
	}
	public void RightClicked ()
	{
		DefaultVehicle++;
		HideAllVehicles ();
		Vehicles [DefaultVehicle].SetActive (true);
		showVehicleInfo (DefaultVehicle);
	}
	public void showVehicleInfo (int vehicleNo)
	{
		// Entry 0 is always shown as selectable. Other entries show the lock, the buy button and
		// the price while their status is 0, and any status other than 0 or 1 leaves the buttons
		// as they were.
		if (vehicleNo != 0) {
			int status = PlayerPrefs.GetInt ("Vehicle" + vehicleNo + "Status");
			if (status == 0) {
				Locked.SetActive (true);
				BuyButton.SetActive (true);
				SelectButton.SetActive (false);
				VehiclePriceText.text = VehiclePrices [vehicleNo - 1] + "$";
			} else if (status == 1) {
				SelectButton.SetActive (true);
				Locked.SetActive (false);
				BuyButton.SetActive (false);
				VehiclePriceText.text = string.Empty;
			}
		} else if (vehicleNo == 0) {
			Locked.SetActive (false);
			BuyButton.SetActive (false);
			SelectButton.SetActive (true);
			VehiclePriceText.text = string.Empty;
		}
	}
	
	public void BuyButtonClicked ()
	{
		int currentCash = PlayerPrefs.GetInt ("Cash");
		// The confirm dialog opens only when cash covers the price. ConfirmBuy does not check the
		// amount again.
		if (currentCash >= VehiclePrices [DefaultVehicle - 1]) {
			BuyDialog.SetActive (true);
		} else {
			NotEnoughCashDialog.SetActive (true);
		}
	}
	
	public void NocashClicked ()
	{
		NotEnoughCashDialog.SetActive (false);
	}
	
	public void CancleBuy ()
	{
		BuyDialog.SetActive (false);
	}
	public void ConfirmBuy ()
	{
		BuyDialog.SetActive (false);
		PlayerPrefs.SetInt ("Vehicle" + DefaultVehicle + "Status", 1);
		int newcash = PlayerPrefs.GetInt ("Cash");
		newcash -= VehiclePrices [DefaultVehicle - 1];
		PlayerPrefs.SetInt ("Cash", newcash);
		BuyButton.SetActive (false);
		cashText.text = newcash + string.Empty;
		VehiclePriceText.text = string.Empty;
		Locked.SetActive (false);
		SelectButton.SetActive (true);
	}
	
	public void SelectButtonClicked ()
	{
		int free = PlayerPrefs.GetInt ("Vehicle" + DefaultVehicle + "Status");
		// Entry 0 is selectable even without a saved status, and an unowned entry goes to the buy
		// flow instead.
		if (free == 1 || DefaultVehicle == 0) {
			PlayerPrefs.SetInt ("SelectedChar", DefaultVehicle);
			StartCoroutine(ShowLoading());
		} else {
			BuyButtonClicked ();
		}
	}
	/// <summary>
	/// Shows the loading overlay, tries an interstitial after 1 second, and loads the level
	/// selection scene 1 second after that.
	/// </summary>
	IEnumerator ShowLoading(){
		Loading.SetActive(true);
		yield return new WaitForSeconds(1);
		if (Heyzap.HZInterstitialAd.IsAvailable ()) {
			Heyzap.HZInterstitialAd.Show ();
		}
		yield return new WaitForSeconds(1);
		Application.LoadLevel ("LevelSelection");

	}

	public void ShowRewardedAd ()
	{
		if (Heyzap.HZIncentivizedAd.IsAvailable ()) {
			Heyzap.HZIncentivizedAd.Show ();
			// The 5-cash reward is added right after Show is called. Nothing happens when no ad is
			// available.
			RewardCash ();
		}
	}

	public void RewardCash () {
		int currentCash= PlayerPrefs.GetInt("Cash");
		currentCash += 5;
		PlayerPrefs.SetInt ("Cash",currentCash);
		cashText.text=currentCash + string.Empty;
	}



}
