/*
 * Shows and hides a welcome popup and a two-step rating popup over a shared AlphaBG backdrop.
 * Awake registers the instance in myScript and hides the object. Tween_WelComeIn and Tween_Rate1In
 * reactivate it, and the out methods shrink the panels and ask UtilityRS to deactivate it.
 * Tween_Rate2In swaps the first rating panel for the second without reactivating anything, so it
 * must follow Tween_Rate1In. BtnAct_Collect closes the welcome popup and records the collection in
 * PlayerPrefs.
 */
using UnityEngine;

public class Tween_PopUp : MonoBehaviour
{
    public static Tween_PopUp myScript;

    public GameObject AlphaBG;
    public GameObject Panel_Welcome;

    public GameObject Panel_Rate1;
    public GameObject Panel_Rate2;

    void Awake()
    {
        myScript = this;
        gameObject.SetActive(false);
    }

    public void Tween_WelComeIn()
    {
        this.gameObject.SetActive(true);
        
        AlphaScript.AlphFade(AlphaBG.gameObject, 1f, 0.25f, 0.5f, iTween.EaseType.linear, true);
        // The welcome panel waits 0.5 s, then grows to local scale 1 over 0.25 s with easeOutExpo.
        iTween.ScaleTo(Panel_Welcome.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.5, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
    }

    public void Tween_WelComeOut()
    {
        AlphaScript.AlphFade(AlphaBG.gameObject, 0f, 0.1f, 0f, iTween.EaseType.linear, true);
        iTween.ScaleTo(Panel_Welcome.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));

        // UtilityRS is given 0.2, which is longer than the 0.1 s scale-down above.
        UtilityRS.myScript.SetActiveWithDelay(this.gameObject, false, 0.2f);

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }
    }

    public void BtnAct_Collect()
    {
        Tween_WelComeOut();
        // Writes the same "TRUE" value on every call. A repeated collect writes it again and
        // passes 500 to SetCoins again.
        PlayerPrefs.SetString("WELCOME", "TRUE");
        MenuManager.myScript.SetCoins(500);
        if (MyAdsManager.myScript != null)
        {
            MyAdsManager.myScript.ShowToastMsg("Congratulations you got 500 Coins!");
        }
    }

    public void Tween_Rate1In()
    {
        this.gameObject.SetActive(true);

        AlphaScript.AlphFade(AlphaBG.gameObject, 1f, 0.25f, 0.5f, iTween.EaseType.linear, true);
        iTween.ScaleTo(Panel_Rate1.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.5, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }
    }

    public void Tween_Rate2In()
    {
        // Rate1 finishes shrinking in 0.1 s, well before Rate2 starts growing after its 0.5 s
        // delay. No SetActive is called here, so the object must already be active.
        iTween.ScaleTo(Panel_Rate1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));

        iTween.ScaleTo(Panel_Rate2.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.5, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }
    }

    public void Tween_RateOut()
    {
        // Both rating panels are shrunk whichever one is showing, so this works after either
        // Tween_Rate1In or Tween_Rate2In.
        iTween.ScaleTo(Panel_Rate1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        iTween.ScaleTo(Panel_Rate2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));

        UtilityRS.myScript.SetActiveWithDelay(this.gameObject, false, 0.2f);

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }
    }

}
