/*
 * Opens and closes a credits overlay. Tween_In activates it, fades the backdrop, gives each
 * CreditsObj entry a fade and a slide from 50 units left that start 0.1 s later per index, then
 * plays the button sound; Tween_Out zeroes the fades and deactivates the object 0.2 s later.
 */
using UnityEngine;

public class Tween_Credits : MonoBehaviour
{
    #region Variables
    public static Tween_Credits myScript;
    public GameObject AlphaBG;
    public GameObject[] CreditsObj;
    #endregion

    #region Built-In Methods
    void Awake()
    {
        myScript = this;
        gameObject.SetActive(false);
    }
    #endregion

    #region Local Methods
    public void Tween_In()
    {
        gameObject.SetActive(true);
        AlphaScript.AlphFade(AlphaBG.gameObject, 0.96f, 0.25f, 0f, iTween.EaseType.easeInOutQuad, true);

        for (int i = 0; i < CreditsObj.Length; i++)
        {
            AlphaScript.AlphFade(CreditsObj[i].gameObject, 1f, 1f, (i + 0.1f) / 10, iTween.EaseType.easeInOutQuad, true);
            // For index 2 the slide delay is (2 + 0.3) / 10 = 0.23 s, so entries cascade in array
            // order.
            iTween.MoveFrom(CreditsObj[i].gameObject, iTween.Hash("x", CreditsObj[i].gameObject.transform.localPosition.x - 50, "time", 1f, "delay", (i + 0.3) / 10f,
                                          "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
        }

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct, false);
        }
    }

    public void Tween_Out()
    {
        AlphaScript.AlphFade(AlphaBG.gameObject, 0f, 0.1f, 0f, iTween.EaseType.easeInOutQuad, false);

        for (int i = 0; i < CreditsObj.Length; i++)
        {
            AlphaScript.AlphFade(CreditsObj[i].gameObject, 0f, 0f, 0f, iTween.EaseType.easeInOutQuad, true);
        }

        // Deactivation is deferred 0.2 s through UtilityRS rather than done here, so anything the
        // fades above schedule can still run before the object goes inactive.
        UtilityRS.myScript.SetActiveWithDelay(this.gameObject, false, 0.2f);
    }
    #endregion
}
