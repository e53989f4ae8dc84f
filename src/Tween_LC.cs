/*
 * Drives the level-complete screen. Tween_LCIN activates it, sets the star icons and praise text
 * from LevelManager's current star count through Set_Stars, and shows the coin text while hiding
 * the level-failed text. It then fades the title, star path and detail lines in a timed cascade
 * while the panel slides in and the buttons pop in between 0.8 s and 1.2 s. Tween_LFIN hands the
 * failure case to Tween_TimeUp instead. Awake registers myScript and hides the object, so it must
 * start active in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_LC : MonoBehaviour
{
    #region Variables
    public static Tween_LC myScript;

    //Panel
    public GameObject Panel_LC;                     //LC
    public Text Text_LCTime;
    public Text Text_BestTime;
    public Text Text_Coins;
    public Text Text_LF;

    public GameObject[] Stars;
    public Text Text_TotalCoins;


    public GameObject Ttl_Panel;                //Title Panel
    public GameObject Ttl_Text;                 //Title Text
    public GameObject Ttl_Icon;                 //Title Icon

    public GameObject Panel;                    //Finish Panel
    public GameObject Btn_Next;
    public GameObject Btn_Fb;
    public GameObject Btn_Like;
    public GameObject Btn_Home;
    public GameObject Btn_Retry;
    public GameObject Btn_MG;
    public GameObject Btn_CoinsPanel;
    public GameObject Btn_Video;
    public GameObject Btn_Video2X;

    public GameObject StarPath;
    public GameObject Text_Appriciation;
    public GameObject Text_Congo;
    public GameObject[] Text_Details;

    public GameObject AlphaImage;
    #endregion

    #region Built-In Methods
    void Awake()
    {
        myScript = this;
        gameObject.SetActive(false);
    }
    #endregion

    #region Local Tween Methods
    public void Tween_LCIN()
    {
        gameObject.SetActive(true);

        Panel_LC.gameObject.SetActive(true);

        // Stars and praise text are set before any fade starts, so they are already final when
        // they become visible.
        Set_Stars(LevelManager.myScript.CurrentStarCount);
        // Both lines are set on every call rather than left to their scene state, so the panel
        // opens with coins visible and the level-failed text hidden however it was left.
        Text_Coins.gameObject.SetActive(true);
        Text_LF.gameObject.SetActive(false);
        AlphaScript.AlphFade(AlphaImage.gameObject, 0.95f, 0.25f, 0f, iTween.EaseType.easeInOutQuad, true);

        iTween.MoveFrom(Panel.gameObject, iTween.Hash("x", Panel.gameObject.transform.localPosition.x - 50, "time", 0.5f, "delay", 0,
                                          "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
        AlphaScript.AlphFade(Panel.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);

        AlphaScript.AlphFade(Ttl_Panel.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Text.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Icon.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);

        AlphaScript.AlphFade(StarPath.gameObject, 1f, 0.5f, 0.2f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Text_Congo.gameObject, 1f, 0.5f, 0.3f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Text_Appriciation.gameObject, 1f, 0.5f, 0.4f, iTween.EaseType.easeInOutQuad, true);

        // Each detail line starts later than the one before: index 0 gets (0 + 0.5) / 10 = 0.05,
        // index 3 gets 0.35.
        for (int i = 0; i < Text_Details.Length; i++)
        {
            AlphaScript.AlphFade(Text_Details[i].gameObject, 1f, 0.5f, (i + 0.5f) / 10, iTween.EaseType.easeInOutQuad, true);
        }

        // Buttons come in three waves, Next at 0.8 s, Fb and Like at 1 s and the rest at 1.2 s,
        // all after the 0.5 s panel slide.
        iTween.ScaleTo(Btn_Next.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.8f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Fb.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Like.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Home.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.2f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Retry.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.2f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_MG.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.2f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_CoinsPanel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.2f, "easeType", iTween.EaseType.spring, "islocal", true));

        iTween.ScaleTo(Btn_Video.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.2f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Video2X.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.2f, "easeType", iTween.EaseType.spring, "islocal", true));

    }

    public void Tween_LFIN()
    {
        // The failure screen is handled entirely by Tween_TimeUp, whose myScript must already be
        // set.
        Tween_TimeUp.myScript.Tween_IN();
    }

    /// <summary>
    /// Expects Stars to have at least three entries, since the loop always indexes 0 to 2; a count
    /// of 2 turns on Stars[0] and Stars[1], turns off Stars[2] and sets the text to Excellent!.
    /// </summary>
    public void Set_Stars(int StarCount)
    {
        for (int i = 0; i < 3; i++)
        {
            if (i < StarCount)
            {
                Stars[i].gameObject.SetActive(true);
            }
            else
            {
                Stars[i].gameObject.SetActive(false);
            }
        }

        // Only 1, 2 and 3 have a case; for 0 or any other value the praise text keeps whatever it
        // held before, while the loop above has already turned every star off for 0 or on for
        // counts above 3.
        switch (StarCount)
        {
            case 1:
                Text_Appriciation.GetComponent<Text>().text = "Good!";
                break;
            case 2:
                Text_Appriciation.GetComponent<Text>().text = "Excellent!";
                break;
            case 3:
                Text_Appriciation.GetComponent<Text>().text = "Marvellous!";
                break;
        }
    }
    #endregion
}
