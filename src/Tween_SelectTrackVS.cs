/*
 * Animates the VS track-selection screen in and out, with the same element layout and timings as
 * the single-player selector. It reads its unlocked level from a separate preference key and
 * passes it to MenuManager.BtnAct_LevelVs. Awake registers the instance in myScript and hides the
 * object, so nothing shows until Tween_In reactivates it. Tween_In staggers fades for the title,
 * preview, texts and stars, pops the buttons in at 0.5 s and has UtilityRS enable LevelScroll
 * afterwards. Tween_Out collapses everything at once and has UtilityRS disable LevelScroll
 * immediately and the object shortly after.
 */
using UnityEngine;

public class Tween_SelectTrackVS : MonoBehaviour
{
    public static Tween_SelectTrackVS myScript;

    public GameObject Ttl_Panel;
    public GameObject Ttl_Text;
    public GameObject Ttl_Icon;
    public GameObject Panel;
    public GameObject Panel_Down;
    public GameObject Btn_Play;
    public GameObject Btn_Back;
    /// <summary>
    /// Indexed in step with Stars_Yellow: every index valid for Stars_Grey is also read from
    /// Stars_Yellow, which must be at least as long.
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

    void Start()
    {
    }

    public void Tween_In()
    {
        this.gameObject.SetActive(true);

        // MoveFrom offsets the panel 50 units to the left of where it stands and returns it over 1
        // s. For example, local x 0 begins at -50.
        iTween.MoveFrom(Panel.gameObject, iTween.Hash("x", Panel.gameObject.transform.localPosition.x - 50f, "time", 1f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        AlphaScript.AlphFade(Panel.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Panel.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Text.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Icon.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        // Later elements receive larger last arguments: 0.2 for image and border, 0.25 for track
        // number and mode, 0.4 for the time text and 0.55 for Panel_Down.
        AlphaScript.AlphFade(LevelImage.gameObject, 1f, 1f, 0.2f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(LevelBorder.gameObject, 1f, 1f, 0.2f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Text_TrackNO.gameObject, 1f, 1f, 0.25f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Text_Mode.gameObject, 1f, 1f, 0.25f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Text_BTime.gameObject, 1f, 1f, 0.4f, iTween.EaseType.linear, true);

        for (int i = 0; i < Stars_Grey.Length; i++)
        {
            // Each star pair is offset by (i + 0.3) / 10, giving 0.03, 0.13 and 0.23 for the first
            // three pairs. The grey stars are given 0.25 and the yellow ones 1.
            AlphaScript.AlphFade(Stars_Grey[i].gameObject, 0.25f, 1f, ((i + 0.3f) / 10f), iTween.EaseType.linear, true);
            AlphaScript.AlphFade(Stars_Yellow[i].gameObject, 1f, 1f, ((i + 0.3f) / 10f), iTween.EaseType.linear, true);
        }

        // Play, Back and the unlock button share a 0.5 s delay and a 0.25 s easeOutExpo growth to
        // scale 1.
        iTween.ScaleTo(Btn_Play.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_Back.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_UnlockAllL.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));

        AlphaScript.AlphFade(Panel_Down.gameObject, 1f, 1f, 0.55f, iTween.EaseType.linear, true);


        // UtilityRS gets 0.6 for LevelScroll, a later value than any other entry element uses.
        UtilityRS.myScript.SetActiveWithDelay(LevelScroll, true, 0.6f);

        // Uses the VS key Unlkd_LevelNoVs, kept apart from the single-player Unlkd_LevelNo. GetInt
        // yields 0 if it was never saved.
        MenuManager.myScript.BtnAct_LevelVs(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNoVs));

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

        // Exit tweens all start with no delay and last 0.25 s.
        iTween.ScaleTo(Btn_Play.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_Back.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_UnlockAllL.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));

        AlphaScript.AlphFade(Panel_Down.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);

        UtilityRS.myScript.SetActiveWithDelay(LevelScroll, false, 0f);
        // The object's 0.3 exceeds the 0.25 s exit tweens, while LevelScroll gets 0 so the list
        // goes first.
        UtilityRS.myScript.SetActiveWithDelay(this.gameObject, false, 0.3f);
    }

}
