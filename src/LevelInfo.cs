/*
 * Sets up the HUD for its level according to LevelType when enabled. For timed levels it steps
 * through up to three target times, passing each one to LevelManager as the star target and to
 * GameManager as text. Awake publishes the instance through the static myScript, which other
 * scripts read.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour
{
    public static LevelInfo myScript;
    public enum LevelTypes
    {
        ReachTheDestination,
        CarryingGoods,
        HittingObjects,
        StandOnStar
    }
    public LevelTypes LevelType;

    public float[] LevelStarTimes;
    public int LevelCoins;
    public GameObject Point_Start, Point_End;
    [HideInInspector]
    public int RoundsCount, CollectedStars;
    /// <summary>
    /// Only TargetStarCount gets the 4. TargetTimeCount starts at zero, so the first Set_Timer call
    /// uses LevelStarTimes[0] and lowers the stars to 3.
    /// </summary>
    int TargetTimeCount, TargetStarCount = 4;


    void Awake()
    {
        myScript = this;
    }
    void Start()
    {
        RoundsCount = 1;
    }

    void Update()
    {

    }

    /// <summary>
    /// ReachTheDestination is the only type that starts the timer here, and CarryingGoods matches
    /// no branch.
    /// </summary>
    private void OnEnable()
    {
        if(LevelType == LevelTypes.ReachTheDestination)
        {
            Set_Timer();
            PlayAreaManager.myScript.Is_ProgressBar = true;
        }
        else if(LevelType == LevelTypes.StandOnStar)
        {
            PlayAreaManager.myScript.Is_ProgressBar = false;
        }
        else if (LevelType == LevelTypes.HittingObjects)
        {
            PlayAreaManager.myScript.Is_ProgressBar = false;
            PlayAreaManager.myScript.Panel_PBar.SetActive(false);
            PlayAreaManager.myScript.PanelTime.SetActive(false);
            PlayAreaManager.myScript.Panel_TTime.SetActive(false);
            PlayAreaManager.myScript.Panel_ReachStar.SetActive(false);
            PlayAreaManager.myScript.Panel_HitStar.SetActive(true);
            PlayAreaManager.myScript.Panel_Rounds.SetActive(true);
        }

    }
    /// <summary>
    /// Each call advances one target: calls 1 to 3 give 3, 2 and 1 stars, and later calls give 0
    /// stars and a dashed time. LevelStarTimes needs at least three entries.
    /// </summary>
    public void Set_Timer()
    {
        print("Here");
        TargetTimeCount++;
        if (TargetTimeCount <= 3)
        {
            LevelManager.myScript.CurrentTargetTime = LevelStarTimes[TargetTimeCount - 1];
            TargetStarCount--;
            LevelManager.myScript.CurrentStarCount = TargetStarCount;
            LevelManager.myScript.Set_Stars(LevelManager.myScript.CurrentStarCount);

            // For a time of 75.5, CeilToInt gives 76, so minutes is 1 and seconds is 16, and 7550
            // % 100 gives hundredths 50, shown as 01:16:50s.
            float minutes = Mathf.CeilToInt(LevelStarTimes[TargetTimeCount - 1]) / 60;
            float seconds = Mathf.CeilToInt(LevelStarTimes[TargetTimeCount - 1]) % 60;
            float hundredths = Mathf.CeilToInt(LevelStarTimes[TargetTimeCount - 1]*100) % 100;
            GameManager.myScript.Text_TargetTime.text = string.Empty + minutes.ToString("00") + ":" + seconds.ToString("00")+":"+hundredths.ToString("00")+"s";
            print("Temp Count : " + TargetTimeCount);
        }
        else
        {
            LevelManager.myScript.Set_Stars(0);
            print("No Stars");
            LevelManager.myScript.CurrentStarCount = 0;
            GameManager.myScript.Text_TargetTime.text = "--:--:--";
        }

    }

}
