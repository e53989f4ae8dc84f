/*
 * Animates the game-mode selection panel. Tween_In activates it, records Mode as the menu
 * manager's current state, slides and fades the panel over 1 s, fades the title parts and pops the
 * mode buttons in from 1 s to 1.75 s, then plays the button sound if a sound manager exists.
 * Tween_Out fades and shrinks the same elements and deactivates the panel after 0.3 s. Awake
 * registers myScript and hides the object, so the panel must start active in the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tween_Mode : MonoBehaviour
{
    #region Variables
    public static Tween_Mode myScript;

    //Panel
    public GameObject Ttl_Panel;                //Title Panel
    public GameObject Ttl_Text;                 //Title Text
    public GameObject Ttl_Icon;                 //Title Icon

    public GameObject Btn_Carrer;
    public GameObject Btn_Vs;
    public GameObject Btn_MP;
    public GameObject Btn_MG;
    public GameObject Btn_Back;
    public GameObject Btn_UnlockAllL;
    public GameObject Panel;
    #endregion

    #region Built-In Methods
    void Awake()
    {
        myScript = this;
        gameObject.SetActive(false);
    }
    #endregion

    #region Local Tween Methods
    public void Tween_In()
    {
        gameObject.SetActive(true);
        // The state is set before any animation, so MenuManager treats this panel as current as
        // soon as Tween_In is called; MenuManager.myScript must exist or this throws.
        MenuManager.myScript.GameState = MenuManager.GameStates.Mode;


        iTween.MoveFrom(Panel.gameObject, iTween.Hash("x", Panel.gameObject.transform.localPosition.x - 50, "time", 1f, "delay", 0,
                                          "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
        AlphaScript.AlphFade(Panel.gameObject, 1f, 1f, 0f, iTween.EaseType.easeInOutQuad, true);

        AlphaScript.AlphFade(Ttl_Panel.gameObject, 1f, 1f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Text.gameObject, 1f, 1f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Icon.gameObject, 1f, 1f, 0f, iTween.EaseType.easeInOutQuad, true);

        // Buttons step 0.25 s apart, Carrer at 1 s, Vs at 1.25 s, MP at 1.5 s and the last three
        // together at 1.75 s, each starting once the 1 s panel slide has ended.
        iTween.ScaleTo(Btn_Carrer.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Vs.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.25f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_MP.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.5f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_MG.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.75f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_UnlockAllL.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.75f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Back.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.75f, "easeType", iTween.EaseType.spring, "islocal", true));

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct, false);
        }
    }

    public void Tween_Out()
    {
        // Tween_Out leaves GameState unchanged; whatever is shown next has to set it.
        AlphaScript.AlphFade(Panel.gameObject, 0f, 0f, 0f, iTween.EaseType.easeInOutQuad, true);

        AlphaScript.AlphFade(Ttl_Panel.gameObject, 0, 0.25f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Text.gameObject, 0f, 0.25f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Icon.gameObject, 0f, 0.25f, 0f, iTween.EaseType.easeInOutQuad, true);

        iTween.ScaleTo(Btn_Carrer.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Vs.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_MP.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_MG.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_UnlockAllL.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Back.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        // Deactivation waits 0.3 s so the 0.25 s shrink tweens complete before the object stops
        // updating, and the next Tween_In then scales the buttons back up from 0.
        UtilityRS.myScript.SetActiveWithDelay(this.gameObject, false, 0.3f);
    }
    #endregion
}
