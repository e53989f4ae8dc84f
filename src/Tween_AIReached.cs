/*
 * Shows a level-failed panel: Awake stores the instance in the static myScript and hides the
 * object, and a later Tween_IN call reactivates it, fades in the backdrop and titles, slides the
 * panel in, pops the buttons in on a delay and requests a level-fail ad. The sequence matches
 * Tween_Crash except that it has no crash image or sound and reads the level number from
 * MyGamePrefs.Selected_LevelNoVs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_AIReached : MonoBehaviour
{
    #region Variables
    public static Tween_AIReached myScript;

    //Panel
    public GameObject AlphaImage;
    public GameObject Panel_Crash;              //Play
    public GameObject Panel;                    //Panel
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
    #endregion

    #region Built-In Methods
    void Awake()
    {
        myScript = this;
        gameObject.SetActive(false);
    }
    #endregion

    #region Tween Methods
    public void Tween_IN()
    {
        gameObject.SetActive(true);

        AlphaScript.AlphFade(AlphaImage, 0.9f, 0.25f, 0f, iTween.EaseType.easeInOutQuad, true);

        UtilityRS.myScript.SetActiveWithDelay(Panel_Crash, true, 0.2f);

        // iTween MoveFrom jumps the panel to 50 units left of its local x at call time and eases
        // it back over 0.5 s, so the position it holds at that moment is the end point.
        iTween.MoveFrom(Panel.gameObject, iTween.Hash("x", Panel.gameObject.transform.localPosition.x - 50, "time", 0.5f, "delay", 0,
                                          "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
        AlphaScript.AlphFade(Panel.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);

        AlphaScript.AlphFade(Ttl_Panel.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Text.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Icon.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);

        AlphaScript.AlphFade(Text_Wrecked.gameObject, 1f, 0.5f, 0.3f, iTween.EaseType.easeInOutQuad, true);

        // Retry pops in at 0.8 s and the other buttons at 1 s, after the 0.5 s slide has ended;
        // ScaleTo grows each button from whatever scale it has when called.
        iTween.ScaleTo(Btn_Retry.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.8f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Home.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_MG.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_CoinsPanel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));

        iTween.ScaleTo(Btn_Video.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));

        // Without an ads manager in the scene the panel still animates; only the ad call is
        // skipped.
        if (MyAdsManager.myScript != null)
        {
            MyAdsManager.myScript.LevelFailAd(PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNoVs));
        }
    }
    #endregion
}
