/*
 * Shows the crash screen: Awake stores the instance in myScript and hides the object. Tween_IN,
 * which has no access modifier and so is private to this class, reactivates it, fades in the
 * backdrop and titles, and slides the panel and a crash image in from the left. It then pops the
 * buttons in on a delay, requests a level-fail ad for MyGamePrefs.Selected_LevelNo and replaces
 * any playing audio with the LF sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Crash : MonoBehaviour
{
    #region Variables
    public static Tween_Crash myScript;

    //Panel
    public GameObject AlphaImage;
    public GameObject Panel_Crash;              //Play
    public GameObject Panel;                    //Finish Panel
    public GameObject Ttl_Panel;                //Title Panel
    public GameObject Ttl_Text;                 //Title Text
    public GameObject Ttl_Icon;                 //Title Icon

    //Tweens
    public GameObject Text_Wrecked;
    public GameObject Btn_Retry;
    public GameObject Btn_Home;
    public GameObject Btn_MG;
    public GameObject Btn_CoinsPanel;
    public GameObject Btn_Video;
    public GameObject CrashImage;
    #endregion

    #region Built-In Methods
    void Awake()
    {
        // Unity runs Awake the first time the object is active, so the screen must start active in
        // the scene for myScript to be set before anything uses it.
        myScript = this;
        gameObject.SetActive(false);
    }
    #endregion

    #region Local Tween Methods
    void Tween_IN()
    {
        gameObject.SetActive(true);

        AlphaScript.AlphFade(AlphaImage, 0.9f, 0.25f, 0f, iTween.EaseType.easeInOutQuad, true);

        // Panel_Crash is switched on 0.2 s later through UtilityRS, so UtilityRS.myScript must
        // already exist or this call throws.
        UtilityRS.myScript.SetActiveWithDelay(Panel_Crash, true, 0.2f);

        iTween.MoveFrom(Panel.gameObject, iTween.Hash("x", Panel.gameObject.transform.localPosition.x - 50, "time", 0.5f, "delay", 0,
                                          "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
        AlphaScript.AlphFade(Panel.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);

        AlphaScript.AlphFade(Ttl_Panel.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Text.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Icon.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);

        AlphaScript.AlphFade(Text_Wrecked.gameObject, 1f, 0.5f, 0.3f, iTween.EaseType.easeInOutQuad, true);

        // The image slides in from 50 units left of its own layout position.
        iTween.MoveFrom(CrashImage.gameObject, iTween.Hash("x", CrashImage.gameObject.transform.localPosition.x - 50, "time", 0.5f, "delay", 0,
                                          "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
        AlphaScript.AlphFade(CrashImage.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);

        // Retry scales to 1 at 0.8 s and the rest at 1 s, so the buttons appear only after the 0.5
        // s slides finish; ScaleTo grows each from whatever scale it has at call time.
        iTween.ScaleTo(Btn_Retry.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.8f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Home.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_MG.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_CoinsPanel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));

        iTween.ScaleTo(Btn_Video.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));

        // Both managers are optional singletons: when one is missing its step is skipped and the
        // screen still animates.
        if (MyAdsManager.myScript != null)
        {
            MyAdsManager.myScript.LevelFailAd(PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo));
        }

        if (SoundsManager.myScript != null)
        {
            // StopAllSounds runs first so the LF cue is not layered over whatever was playing.
            SoundsManager.myScript.StopAllSounds();
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.LF, false);
        }
    }
    #endregion
}
