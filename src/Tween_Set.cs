/*
 * Animates a settings-style screen. Awake registers the instance in myScript and hides the object;
 * Tween_In shows it and plays the entry sequence, and Tween_Out shrinks and fades everything
 * before UtilityRS deactivates it. On entry the panel, I_Logo and Text_Copy slide in from 50 units
 * left while the title fades, then the five buttons pop in one after another from 1 s on. Both
 * methods play the BtnAct sound only when a SoundsManager instance exists.
 */
using UnityEngine;

public class Tween_Set : MonoBehaviour
{
    public static Tween_Set myScript;

    public GameObject Ttl_Panel;
    public GameObject Ttl_Text;
    public GameObject Ttl_Icon;

    public GameObject Btn_Credits;
    public GameObject Btn_Sound;
    public GameObject Btn_MG;
    public GameObject Btn_Back;
    public GameObject Btn_Promo;


    public GameObject Panel;

	public GameObject I_Logo;
	public GameObject Text_Copy;

    void Awake()
    {
        myScript = this;
        // Hidden on load, and Start is deferred until Tween_In makes the object active.
        gameObject.SetActive(false);
    }

    void Start()
    {
    }

    public void Tween_In()
    {
        this.gameObject.SetActive(true);

        // The panel starts 50 units left of its local x and slides back over 1 s with no delay.
        iTween.MoveFrom(Panel.gameObject, iTween.Hash("x", Panel.gameObject.transform.localPosition.x - 50f, "time", 1f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        AlphaScript.AlphFade(Panel.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Panel.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Text.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Icon.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);

		// I_Logo and Text_Copy slide from 50 units left of their local x like the panel. They
		// start 0.25 s later, so they finish at 1.25 s instead of 1 s.
		iTween.MoveFrom(I_Logo.gameObject, iTween.Hash("x", I_Logo.gameObject.transform.localPosition.x - 50f, "time", 1f, "delay", 0.25, "easeType", iTween.EaseType.linear, "islocal", true));
		AlphaScript.AlphFade(I_Logo.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);

		iTween.MoveFrom(Text_Copy.gameObject, iTween.Hash("x", Text_Copy.gameObject.transform.localPosition.x - 50f, "time", 1f, "delay", 0.25, "easeType", iTween.EaseType.linear, "islocal", true));
		AlphaScript.AlphFade(Text_Copy.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);

        // Button delays of 1, 1, 1.25, 1.5 and 1.75 match the 0.25 s scale time, so each later
        // button starts as the previous one reaches scale 1. Promo and Credits grow together.
        iTween.ScaleTo(Btn_Promo.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_Credits.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_Sound.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.25f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_MG.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.5f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_Back.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 1.75f, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));


        // The null check lets the screen animate even where no SoundsManager instance exists.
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
		// The logo and Text_Copy are only faded on exit; their entry slide has already returned
		// them to their original position.
		AlphaScript.AlphFade(I_Logo.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(Text_Copy.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);

        // All five buttons shrink together with no delay, unlike the staggered entry.
        iTween.ScaleTo(Btn_Promo.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_Credits.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_Sound.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_MG.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Btn_Back.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));


        // UtilityRS is given 0.3, which is longer than the 0.25 s exit tweens above.
        UtilityRS.myScript.SetActiveWithDelay(this.gameObject, false, 0.3f);

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }
    }

}
