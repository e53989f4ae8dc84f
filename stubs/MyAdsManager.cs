// Stand-in for the ad, rating, sharing, achievement, leaderboard, toast and in-app store services that
// the game reaches through MyAdsManager and AdsManager (outside services that can't be had here). Each
// call prints what it was asked. There is no store, so no price is set, and nothing is rated.
using UnityEngine;
using UnityEngine.UI;

public class MyAdsManager : MonoBehaviour
{
    public static MyAdsManager myScript;

    void Awake()
    {
        myScript = this;
        DontDestroyOnLoad(gameObject);
    }

    public void MenuAd(int levelNo)
    {
        print("[ads] menu ad, track " + levelNo);
    }

    public void IngameAd(int levelNo)
    {
        print("[ads] in-game ad, track " + levelNo);
    }

    public void LevelCompAd(int levelNo)
    {
        print("[ads] level complete ad, track " + levelNo);
    }

    public void LevelFailAd(int levelNo)
    {
        print("[ads] level fail ad, track " + levelNo);
    }

    public void CheckRate(int levelNo, float delay)
    {
        print("[ads] rate check, track " + levelNo);
    }

    public void CheckShare(int levelNo, float delay)
    {
        print("[ads] share check, track " + levelNo);
    }

    public void CheckAch_Unlock()
    {
        print("[ads] achievements check");
    }

    public void Push_LB(int score)
    {
        print("[ads] leaderboard score " + score);
    }

    public void ShowToastMsg(string message)
    {
        print("[toast] " + message);
    }

    public void Set_InAppPrice(Text priceText, int slot)
    {
        print("[store] no price for slot " + slot);
    }

    public static void ShowGPlusBtn()
    {
        print("[ads] show G+ button");
    }

    public static void HideGPlusBtn()
    {
        print("[ads] hide G+ button");
    }
}

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    public bool IsRated;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
