/*
 * Animates a track-selection screen in and out, and passes the stored unlocked level to
 * MenuManager when the screen opens. Awake registers the instance in myScript and hides the
 * object, so Tween_In must run to show it. Tween_In slides the main panel in and fades in the
 * title, level preview, texts and star rows on staggered timings. It then pops the three buttons
 * in at 0.5 s and has UtilityRS turn LevelScroll on later. Tween_Out fades and shrinks the same
 * elements at once, switches LevelScroll off and leaves deactivating the object to UtilityRS.
 */
using UnityEngine;

public class Tween_SelectTrack : MonoBehaviour
{
    public static Tween_SelectTrack myScript;

    public GameObject Ttl_Panel;
    public GameObject Ttl_Text;
    public GameObject Ttl_Icon;
    public GameObject Panel;
    public GameObject Panel_Down;
    public GameObject Btn_Play;
    public GameObject Btn_Back;
    /// <summary>
    /// Paired by index with Stars_Yellow. The loops read Stars_Yellow[i] for every index of
    /// Stars_Grey, so Stars_Yellow needs at least as many entries.
    /// </summary>
    public GameObject[] Stars_Grey;
    public GameObject[] Stars_Yellow;

    public GameObject LevelImage;
    public GameObject LevelBorder;

    public GameObject Text_BTime;
    public GameObject Text_TrackNO;
    public GameObject Text_Mode;

    public GameObject LevelScroll;
    public GameObject Btn_UnlockAllL;


    void Awake()
    {
        myScript = this;
        gameObject.SetActive(false);
    }

    public void Tween_In()
    {
        this.gameObject.SetActive(true);
        
        // Starts the panel 50 units left of its current local x and slides it back over 1 s.
        iTween.MoveFrom(Panel.gameObject, iTween.Hash("x", Panel.gameObject.transform.localPosition.x - 50f, "time", 1f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        AlphaScript.AlphFade(Panel.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Panel.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Text.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Icon.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        // The last AlphFade argument steps from 0 for the title, to 0.2 for the image and border,
        // 0.25 for the track and mode texts, 0.4 for the time text and 0.55 for Panel_Down. This
        // staggers the elements down the screen.
        AlphaScript.AlphFade(LevelImage.gameObject, 1f, 1f, 0.2f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(LevelBorder.gameObject, 1f, 1f, 0.2f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Text_TrackNO.gameObject, 1f, 1f, 0.25f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Text_Mode.gameObject, 1f, 1f, 0.25f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Text_BTime.gameObject, 1f, 1f, 0.4f, iTween.EaseType.linear, true);

       

        for (int i = 0; i < Stars_Grey.Length; i++)
        {
            // (i + 0.3) / 10 spaces star pairs 0.1 apart: pair 0 at 0.03, pair 1 at 0.13, pair 2
            // at 0.23. Grey stars get 0.25 where yellow stars get 1.
            AlphaScript.AlphFade(Stars_Grey[i].gameObject, 0.25f, 1f, ((i + 0.3f) / 10f), iTween.EaseType.linear, true);
            AlphaScript.AlphFade(Stars_Yellow[i].gameObject, 1f, 1f, ((i + 0.3f) / 10f), iTween.EaseType.linear, true);
        }

        // All three buttons wait 0.5 s, then grow together to local scale 1 over 0.25 s.
        iTween.ScaleTo(Btn_Play.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_Back.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_UnlockAllL.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
       
        AlphaScript.AlphFade(Panel_Down.gameObject, 1f, 1f, 0.55f, iTween.EaseType.linear, true);


        // LevelScroll is handed to UtilityRS with 0.6, later than any of the other entry
        // animations begin.
        UtilityRS.myScript.SetActiveWithDelay(LevelScroll, true, 0.6f);

        // PlayerPrefs.GetInt returns 0 when the Unlkd_LevelNo key has never been saved, so on
        // first run BtnAct_Level receives 0.
        MenuManager.myScript.BtnAct_Level(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo));

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }
    }

    public void Tween_Out()
    {
        AlphaScript.AlphFade(Panel.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Panel.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Text.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Icon.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(LevelImage.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(LevelBorder.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Text_TrackNO.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Text_Mode.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Text_BTime.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);

        for (int i = 0; i < Stars_Grey.Length; i++)
        {
            AlphaScript.AlphFade(Stars_Grey[i].gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
            AlphaScript.AlphFade(Stars_Yellow[i].gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        }

        iTween.ScaleTo(Btn_Play.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_Back.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_UnlockAllL.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        
        AlphaScript.AlphFade(Panel_Down.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);

        // LevelScroll gets 0, while the object itself gets 0.3. That is longer than the 0.25 s
        // fades and scale-downs above.
        UtilityRS.myScript.SetActiveWithDelay(LevelScroll, false, 0f);
        UtilityRS.myScript.SetActiveWithDelay(this.gameObject, false, 0.3f);
    }

}
