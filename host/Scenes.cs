// The four scenes, in build order, as the host builds them in code: the objects each holds, by name and
// with no art, and the scripts' public fields wired as the scene's inspector would. Dialogs and panels
// start inactive; where one object can serve two scripts' references, it does.
using System.Linq;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// When a method here runs as a scene build through Engine.EndOfFrame, no script wakes until the
/// method returns, so fields can be wired in any order and are all set before any Awake runs.
/// </summary>
static class Scenes
{
	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (parent)
			go.transform.parent = parent.transform;
		// An object made inactive here is skipped, with all its children, when the scene is woken,
		// so its scripts get no Awake until SetActive(true) is called on it.
		go.SetActive (active);
		return go;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	/// <summary>
	/// Numbers count from 0, so Objs("Star", 3, p) makes Star0, Star1 and Star2 under p; unlike
	/// Obj, these start inactive unless active is passed true.
	/// </summary>
	static GameObject[] Objs (string name, int count, GameObject parent, bool active = false)
	{
		return Enumerable.Range (0, count).Select (i => Obj (name + i, parent, active)).ToArray ();
	}

	static GameObject ArrowButton (string name, GameObject parent)
	{
		return Add<Button> (name, parent).gameObject;
	}

	/// <summary>
	/// An object with a box collider, for the host's touch command.
	/// </summary>
	static T Solid<T> (string name, GameObject parent = null) where T : Component, new()
	{
		T c = Add<T> (name, parent);
		// When T is itself a Collider, as with BoxCollider in Part, that collider is found and no
		// second box is added; Solid<Rigidbody> ends with a body and a box.
		if (!c.GetComponent<Collider> ())
			c.gameObject.AddComponent<BoxCollider> ();
		return c;
	}

	public static void MainMenu ()
	{
		Add<musicScript> ("Music");
		MainMenuScript menu = Add<MainMenuScript> ("Canvas");
		GameObject ui = menu.gameObject;
		menu.ExitDialouge = Obj ("ExitDialog", ui, false);
		menu.Loading = Obj ("Loading", ui, false);
		menu.RateDialouge = Obj ("RateDialog", ui, false);
		menu.PrivacyDial = Obj ("PrivacyDialog", ui, false);
		menu.sOn = Obj ("MusicOn", ui);
		menu.sOff = Obj ("MusicOff", ui);
	}

	public static void CharacterSelection ()
	{
		CharacterSelectionScript shop = Add<CharacterSelectionScript> ("Canvas");
		GameObject ui = shop.gameObject;
		shop.cashText = Add<Text> ("Cash", ui);
		shop.VehiclePriceText = Add<Text> ("Price", ui);
		shop.Locked = Obj ("Locked", ui, false);
		shop.BuyButton = Obj ("Buy", ui, false);
		shop.SelectButton = Obj ("Select", ui);
		shop.BuyDialog = Obj ("BuyDialog", ui, false);
		shop.NotEnoughCashDialog = Obj ("NoCashDialog", ui, false);
		shop.Loading = Obj ("Loading", ui, false);
		shop.left = ArrowButton ("Left", ui);
		shop.right = ArrowButton ("Right", ui);
		shop.VehiclePrices = new[] { 5, 50, 100 };
		shop.Vehicles = Objs ("Character", 4, ui);
	}

	public static void LevelSelection ()
	{
		LevelSelectionScript map = Add<LevelSelectionScript> ("Canvas");
		GameObject ui = map.gameObject;
		map.totalStarsText = Add<Text> ("TotalStars", ui);
		map.Loading = Obj ("Loading", ui, false);
		map.left = ArrowButton ("Left", ui);
		map.right = ArrowButton ("Right", ui);
		map.Levelspanels = new GameObject[8];
		for (int level = 0; level < 8; level++) {
			// Only Level1 starts active; names count from 1 and the array from 0, so
			// Levelspanels[0] is Level1 and Levelspanels[7] is Level8.
			LevelStarScript panel = Add<LevelStarScript> ("Level" + (level + 1), ui, level == 0);
			// Children 0-5 are the sub-level points, 6-11 their locks; each point holds its 3 stars.
			GameObject[][] stars = Objs ("Point", 6, panel.gameObject, true).Select (point => Objs ("Star", 3, point)).ToArray ();
			// The locks are made after the points so that they take child indices 6 to 11; every
			// lock and star starts inactive, while the points start active.
			Objs ("Lock", 6, panel.gameObject);
			panel.stars1 = stars [0];
			panel.stars2 = stars [1];
			panel.stars3 = stars [2];
			panel.stars4 = stars [3];
			panel.stars5 = stars [4];
			panel.stars6 = stars [5];
			map.Levelspanels [level] = panel.gameObject;
		}
	}

	public static void FlipScene ()
	{
		// RotateCharcterScript looks this up with FindObjectOfType at each full turn, which finds
		// only components on active objects, so it stays active at the root.
		Add<FlipCounts> ("FlipCounts");
		GameObject levels = Add<LevelsHandlerScript> ("Levels").gameObject;
		for (int level = 1; level <= 8; level++) {
			GameObject[] points = Objs ("Point", 9, Obj ("Level" + level, levels, false));
			// Each Level object sits at the origin, so world and local positions agree: Point4 of
			// Level3 is at (300, 10, 80).
			for (int i = 0; i < 9; i++)
				points [i].transform.position = new Vector3 (100 * level, 10, 20 * i);
		}
		// Player builds and sets aside the prefab before the controller wakes; the controller's
		// Awake then instantiates the first player from it.
		Add<PlayerInputControllerScript> ("PlayerInputController").playerPrefab = Player ();

		GameObject target = Obj ("Target");
		Solid<hurdleScriptCenter> ("CenterRing", target);
		Solid<hurdleScriptInter> ("InnerRing", target);
		Solid<hurdleScriptOuter> ("OuterRing", target);
		Solid<hurdleScript> ("Obstacle").gameObject.AddComponent<Rigidbody> ().isKinematic = true;
		Solid<DiamondScript> ("Diamond");
		for (int i = 0; i < 3; i++)
			Solid<CoinsScript> ("Coin");
		Solid<GameOverScript> ("Hazard");
		CheckPontsScript pool = Solid<CheckPontsScript> ("Pool");
		pool.splashSound = Add<AudioSource> ("WaterSplashSound");
		Add<AudioSource> ("GameCompleteSound");
		Add<AudioSource> ("CoinsSound");
		pool.waterSplash = Obj ("WaterSplash", null, false);
		GameObject views = Obj ("Views");
		pool.CamViews = Objs ("CamView", 9, views, true);
		pool.InitialPositions = Objs ("CamStart", 9, views).Select (start => start.transform).ToArray ();
		// Each CamView and its inactive CamStart share one point, (0, 15, 20i - 10), from (0, 15,
		// -10) for i = 0 up to (0, 15, 150) for i = 8.
		for (int i = 0; i < 9; i++)
			pool.CamViews [i].transform.position = pool.InitialPositions [i].position = new Vector3 (0, 15, 20 * i - 10);
		Add<SmoothFollow> ("PoolCamera").target = pool.CamViews [0].transform;

		GamePlayScript play = Add<GamePlayScript> ("Canvas");
		PauseScript pause = play.gameObject.AddComponent<PauseScript> ();
		GameObject ui = play.gameObject;
		play.hud = pool.Hud = Obj ("HUD", ui);
		play.diamondsText = Add<Text> ("Cash", play.hud);
		// StarsScript sits on the HUD itself; its Star0 to Star2 start inactive, and UpdateStars
		// turns on as many as the stored count, so a stored 2 lights Star0 and Star1.
		play.str = play.hud.AddComponent<StarsScript> ();
		play.str.stars = Objs ("Star", 3, play.hud);
		pause.Buttonss = Obj ("ButtonsControl", play.hud);
		pause.Steering = Obj ("SteeringControl", play.hud, false);
		play.RotateButton = pool.StartButton = Obj ("RotateButton", ui);
		play.DiveButton = pool.DiveButton = Obj ("DiveButton", ui, false);
		play.CompleteDilouge = pool.CompleteDialoige = Obj ("CompleteDialog", ui, false);
		play.CurrentLevelText = Add<Text> ("Level", play.CompleteDilouge);
		play.TotalStars = Add<Text> ("Stars", play.CompleteDilouge);
		play.NextLevelDial = pool.LevelCompleteDial = Obj ("LevelCompleteDialog", ui, false);
		play.PauseDial = pause.Pausedialouge = Obj ("PauseDialog", ui, false);
		// The pause dialog starts inactive, so this script wakes only when the dialog is first
		// shown.
		play.PauseDial.AddComponent<GameFailScript1> ();
		pause.ButtonsTick = Obj ("ButtonsTick", play.PauseDial);
		pause.SteeringTick = Obj ("SteeringTick", play.PauseDial, false);
		pause.TiltTick = Obj ("TiltTick", play.PauseDial, false);

		pool.EnvText = Add<Text> ("Environment", ui);
		pool.LevelsName = new[] { "Beach", "Lagoon", "Harbour", "Canyon", "Waterfall", "Jungle", "Glacier", "Volcano" };
		pool.RoundBox = Obj ("RoundBox", ui, false);
		pool.RoundsText = Add<Text> ("Round", pool.RoundBox);
		pool.CompleteBox = Obj ("CompleteBox", ui, false);
		pool.flipText = Add<Text> ("Flips", pool.CompleteBox);
		pool.EnjoyText = Add<Text> ("Cheer", pool.CompleteBox);
		pool.enjoyText = new[] { "Nice!", "Great!", "Awesome!", "Superb!", "Perfect!" };
		pool.FlopeDialouge = Obj ("FlopDialog", ui, false);
		pool.FlopeDialougeVideo = Obj ("RetryDialog", ui, false);
		pool.videoBar = Add<Image> ("Bar", pool.FlopeDialougeVideo);
		// The panel starts inactive, so GameFailScript wakes only when it is first shown; the
		// texts below are its children, and FlipsAward starts hidden inside it.
		GameFailScript result = Add<GameFailScript> ("ResultPanel", ui, false);
		pool.FailedDialouge = result.gameObject;
		result.jumps = Add<Text> ("Jumps", pool.FailedDialouge);
		result.flips = Add<Text> ("Flips", pool.FailedDialouge);
		result.bestjumps = Add<Text> ("BestJumps", pool.FailedDialouge);
		result.bestflips = Add<Text> ("BestFlips", pool.FailedDialouge);
		result.coins = Add<Text> ("Coins", pool.FailedDialouge);
		result.FlipsAwardObj = Obj ("FlipsAward", pool.FailedDialouge, false);
		result.FlipsAwardtext = Add<Text> ("Award", result.FlipsAwardObj);
	}

	/// <summary>
	/// The player prefab: its child 0 is the CharacterParent (tag Player), whose child 0 is the
	/// Character with the Head, Foot and Body; child 1 is where the camera, child 2, looks from.
	/// </summary>
	static GameObject Player ()
	{
		GameObject player = Obj ("Player");
		CharacterAnimatorScript diver = player.AddComponent<CharacterAnimatorScript> ();
		characterManagerScript manager = player.AddComponent<characterManagerScript> ();
		GameObject parent = diver.CharacterParent = Solid<Rigidbody> ("CharacterParent", player).gameObject;
		parent.tag = "Player";
		parent.GetComponent<Rigidbody> ().isKinematic = true;
		GameObject character = diver.Character = Solid<RotateCharcterScript> ("FinalCharacter", parent).gameObject;
		// Disabled, so it gets no Update and the character neither spins nor counts flips until a
		// script enables it.
		character.GetComponent<RotateCharcterScript> ().enabled = false;
		diver.anim = character.AddComponent<Animator> ();
		diver.ragdollUtility = character.AddComponent<RagdollUtility> ();
		diver.root = character.transform;
		// Each part is a lone BoxCollider from Solid, tagged head, foot or flop; PlayerScript
		// turns these three on again whenever it is enabled.
		Collider[] body = { Part ("Head", "head", character), Part ("Foot", "foot", character), Part ("Body", "flop", character) };
		parent.AddComponent<PlayerScript> ().cols = body;
		diver.pelvis = body [2].gameObject.AddComponent<Rigidbody> ();
		diver.rbs = new[] { diver.pelvis };
		ArmsMove arm = Add<ArmsMove> ("Arm", character);
		arm.obj = body [2].transform;
		piernasmov leg = Add<piernasmov> ("Leg", character);
		leg.objetivo = body [2].transform;
		leg.invertido = true;
		foreach (GameObject limb in new[] { arm.gameObject, leg.gameObject })
			limb.AddComponent<HingeJoint> ().limits = new JointLimits { min = -60, max = 60 };
		diver.characters = manager.characters = Objs ("Char", 4, parent);
		// Made after CharacterParent and before Cam, so it is the player's child 1, 3 units up and
		// 8 back from the player's origin.
		Obj ("CamPos", player).transform.localPosition = new Vector3 (0, 3, -8);
		Add<CameraScript> ("Cam", player);
		// Takes the whole hierarchy out of the running game, so none of these scripts wakes;
		// without it the scene would also wake this player beside the one the controller
		// instantiates. In each copy, cols, rbs, characters and the other references point at the
		// copy's own parts.
		Engine.Prefab (player);
		return player;
	}

	static Collider Part (string name, string tag, GameObject character)
	{
		Collider part = Solid<BoxCollider> (name, character);
		part.gameObject.tag = tag;
		return part;
	}
}
