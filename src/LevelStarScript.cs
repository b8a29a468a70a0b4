/*
 * On enable, gathers six point objects and six lock objects from this transform's children, lights
 * earned star icons for each of six sub-levels of the current level, then shows either the points
 * or the locks. The current level and star counts come from PlayerPrefs, and stars1 through stars6
 * must each hold at least three entries.
 */
using UnityEngine;

public class LevelStarScript : MonoBehaviour {

    public GameObject[] Locks;
    public GameObject[] Points;

    public GameObject[] stars1;
    public GameObject[] stars2;
    public GameObject[] stars3;
    public GameObject[] stars4;
    public GameObject[] stars5;
    public GameObject[] stars6;
    GameObject[,] subLevelStars;

    private void OnEnable()
    {
        Locks = new GameObject[6];
        Points = new GameObject[6];

        for (int a = 0; a < 6; a++)
        {
            // Children 0–5 are points and 6–11 are locks, so at least twelve children are needed.
            Points[a] = transform.GetChild(a).gameObject;
        }
        for (int b = 0; b < 6; b++)
        {
            Locks[b] = transform.GetChild(b + 6).gameObject;
        }
        // Only rows 0–5 are filled; row 6 stays empty.
        subLevelStars = new GameObject[7, 3];

        for (int i = 0; i < 3; i++)
        {
            subLevelStars[0, i] = stars1[i];
            subLevelStars[1, i] = stars2[i];
            subLevelStars[2, i] = stars3[i];
            subLevelStars[3, i] = stars4[i];
            subLevelStars[4, i] = stars5[i];
            subLevelStars[5, i] = stars6[i];
        }

        int level = PlayerPrefs.GetInt("CurrentLevel");
        SetStarStatus(level);
        // Unlocking depends on the previous level's total: 15 or more stars shows the points,
        // fewer shows the locks. Level 1 skips this and keeps the children as they start.
        int finalLevel = PlayerPrefs.GetInt("TotalStars" + (level-1));
        print("Total Stars of Level : " + level + "is : " + finalLevel);
        if (level != 1)
        {
            if (finalLevel >= 15)
            {
                CheckLocks(false);
            }
            else
            {
                CheckLocks(true);
            }
        }
    }

    void SetStarStatus(int level)
    {
        int subLevel = PlayerPrefs.GetInt("SubLevel");
        print("LEVEL NO : " + level);
        for (int l = 0; l < 6; l++)
        {

            // Stars earned in sub-level l, 0 if never stored; e.g. 2 activates the first two icons
            // in its row.
            int s = PlayerPrefs.GetInt("Star" + level + "Sub" + l);
            print("Stars Count : " + s);
            for (int i = 0; i < s; i++)
            {
                print("AAA : " + subLevelStars[l, i].gameObject.name);
                subLevelStars[l, i].SetActive(true);
            }

        }

    }

    void CheckLocks(bool status)
    {
        print("Status : " + status);
        if (status == true)
        {
            for (int i = 0; i < Locks.Length; i++)
            {
                Locks[i].SetActive(true);
            }
            for (int i = 0; i < Points.Length; i++)
            {
                Points[i].SetActive(false);
            }

        }
        else
        {
            for (int i = 0; i < Locks.Length; i++)
            {
                Locks[i].SetActive(false);
            }
            for (int i = 0; i < Points.Length; i++)
            {
                Points[i].SetActive(true);
            }

        }
    }

}
