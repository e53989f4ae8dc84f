/*
 * Picks the level for the current game mode from saved preferences, clones the matching prefab
 * from LevelObj, then calls GameManager and PlayAreaManager. It also shows the earned and hit star
 * icons in the play area. Awake stores the instance in myScript and seeds a default level number
 * before Start reads the preferences. The level clone is created before the other managers are
 * asked to check the vehicle and level type.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager myScript;

    public bool Is_Test;

    public int SelectedLevel;

    public GameObject[] LevelObj;

    public int CurrentStarCount;

    public GameObject[] Stars_PlayArea;

    public GameObject[] HitStars_PlayArea;

    public float CurrentTargetTime;

    [HideInInspector]
    public GameObject CurrentLevel;

    void Awake()
    {
        myScript = this;

        // Without this, a first launch in mode 1 would read the default 0 and index LevelObj[-1].
        if (!PlayerPrefs.HasKey(MyGamePrefs.Selected_LevelNo))
        {
            PlayerPrefs.SetInt(MyGamePrefs.Selected_LevelNo, 1);
        }
    }

    void Start()
    {
        // With Is_Test set, nothing is read from preferences and no level is instantiated.
        if (Is_Test)
        {
        }
        else
        {
            // Mode 1 reads Selected_LevelNo and mode 2 reads Selected_LevelNoVs. Any other mode
            // value creates no level.
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode) == 1)
            {
                SelectedLevel = PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo);
                InstantiateLevel();
            }
            else if (PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode) == 2)
            {
                SelectedLevel = PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNoVs);
                InstantiateLevelVS();
            }

        }



    }





    /// <summary>
    /// Shows the first StarCount of three icons and hides the rest, so 2 shows icons 0 and 1. A
    /// value of 3 or more shows all of them, and 0 or less hides all. Stars_PlayArea needs at least
    /// three entries.
    /// </summary>
    public void Set_Stars(int StarCount)
    {
        for (int i = 0; i < 3; i++)
        {

            if (i < StarCount)
            {
                Stars_PlayArea[i].gameObject.SetActive(true);
            }
            else
            {
                Stars_PlayArea[i].gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// SelectedLevel is one-based, so level 3 clones LevelObj[2]. The prefab's local position and
    /// rotation become the clone's world pose.
    /// </summary>
    public void InstantiateLevel()
    {
        CurrentLevel = Instantiate(LevelObj[SelectedLevel-1].gameObject, LevelObj[SelectedLevel-1].gameObject.transform.localPosition,
                                                                             LevelObj[SelectedLevel-1].gameObject.transform.localRotation);
        CurrentLevel.name = "LevelPath_" + SelectedLevel;
        // Any LevelInfo on an active prefab has already run Awake and OnEnable inside Instantiate,
        // so its myScript and HUD setup exist before these calls.
        PlayAreaManager.myScript.Is_On = true;
        GameManager.myScript.CheckForVehicle();
        PlayAreaManager.myScript.Check_LevelType();
    }

    /// <summary>
    /// Several VS level numbers reuse another prefab: 8 uses LevelObj[4], 12 uses [5], 16 uses
    /// [12], 17 and 20 both use [13], and 24 uses [17]. Every other number follows the one-based
    /// rule of InstantiateLevel.
    /// </summary>
    public void InstantiateLevelVS()
    {
        if (SelectedLevel == 8)
        {
            CurrentLevel = Instantiate(LevelObj[4].gameObject, LevelObj[4].gameObject.transform.localPosition,
                                                                       LevelObj[4].gameObject.transform.localRotation);
        }
        else if(SelectedLevel == 16)
        {
            CurrentLevel = Instantiate(LevelObj[12].gameObject, LevelObj[12].gameObject.transform.localPosition,
                                                                       LevelObj[12].gameObject.transform.localRotation);
        }
        else if (SelectedLevel == 17)
        {
            CurrentLevel = Instantiate(LevelObj[13].gameObject, LevelObj[13].gameObject.transform.localPosition,
                                                                       LevelObj[13].gameObject.transform.localRotation);
        }
        else if (SelectedLevel == 12)
        {
            CurrentLevel = Instantiate(LevelObj[5].gameObject, LevelObj[5].gameObject.transform.localPosition,
                                                                       LevelObj[5].gameObject.transform.localRotation);
        }
        else if (SelectedLevel == 20)
        {
            CurrentLevel = Instantiate(LevelObj[13].gameObject, LevelObj[13].gameObject.transform.localPosition,
                                                                       LevelObj[13].gameObject.transform.localRotation);
        }
        else if (SelectedLevel == 24)
        {
            CurrentLevel = Instantiate(LevelObj[17].gameObject, LevelObj[17].gameObject.transform.localPosition,
                                                                       LevelObj[17].gameObject.transform.localRotation);
        }
        else
        {
            CurrentLevel = Instantiate(LevelObj[SelectedLevel - 1].gameObject, LevelObj[SelectedLevel - 1].gameObject.transform.localPosition,
                                                                       LevelObj[SelectedLevel - 1].gameObject.transform.localRotation);
        }
        
        // The name keeps the VS number even when another prefab was cloned, so level 20 is named
        // LevelPath_20.
        CurrentLevel.name = "LevelPath_" + SelectedLevel;
        PlayAreaManager.myScript.Is_On = true;
        GameManager.myScript.CheckForVehicle();
        PlayAreaManager.myScript.Check_LevelType();
    }

    /// <summary>
    /// Uses the same first-N pattern as Set_Stars, applied to the hit-star icons. HitStars_PlayArea
    /// needs at least three entries.
    /// </summary>
    public void CheckHit_Stars(int _starCount)
    {
        for (int i = 0; i < 3; i++)
        {

            if (i < _starCount)
            {
                HitStars_PlayArea[i].gameObject.SetActive(true);
            }
            else
            {
                HitStars_PlayArea[i].gameObject.SetActive(false);
            }
        }
    }

}
