/*
 * Drives the time-up screen's entry: Tween_IN switches the object back on, then starts fades, a
 * slide and two button pops. Their delays stagger them over about 1.25 seconds.
 */
using UnityEngine;

/// <summary>
/// Time-up screen, hidden in Awake and shown through Tween_IN from Tween_LC.Tween_LFIN. GameManager's
/// Call_LF plays the fail sound and fills the cash text.
/// </summary>
public class Tween_TimeUp : MonoBehaviour
{
    public static Tween_TimeUp myScript;

    public GameObject AlphaImage;
    public GameObject Panel;
    public GameObject Text_TimeUp;
    public GameObject Btn_Retry;
    public GameObject Btn_Home;

    void Awake()
    {
        myScript = this;
        gameObject.SetActive(false);
    }

    public void Tween_IN()
    {
        gameObject.SetActive(true);

        AlphaScript.AlphFade(AlphaImage, 0.9f, 0.25f, 0f, iTween.EaseType.easeInOutQuad, true);

        // The panel starts 50 units left of its local x and slides back in over half a second,
        // while it fades in.
        iTween.MoveFrom(Panel.gameObject, iTween.Hash("x", Panel.gameObject.transform.localPosition.x - 50, "time", 0.5f, "delay", 0,
                                          "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
        AlphaScript.AlphFade(Panel.gameObject, 1f, 0.5f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Text_TimeUp.gameObject, 1f, 0.5f, 0.3f, iTween.EaseType.easeInOutQuad, true);

        // The buttons grow to full size from the zero scale Scenes.Fill gives Btn parts: Retry
        // after 0.8 s, Home after 1 s.
        iTween.ScaleTo(Btn_Retry.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.8f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Home.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));
    }
}
