/*
 * Slides the upgrade screen in: Tween_In reactivates it and fades its backdrop to 0.9 in a quarter
 * second. The panel comes in from 50 units left while fading in over one second.
 */
using UnityEngine;

/// <summary>
/// Upgrade screen, hidden in Awake; Tween_In slides it in like the pack shop.
/// </summary>
public class Tween_Upgrade : MonoBehaviour
{
    public static Tween_Upgrade myScript;

    public GameObject AlphaBG;
    public GameObject Panel;

    void Awake()
    {
        myScript = this;
        gameObject.SetActive(false);
    }

    public void Tween_In()
    {
        gameObject.SetActive(true);

        AlphaScript.AlphFade(AlphaBG.gameObject, 0.9f, 0.25f, 0f, iTween.EaseType.linear, true);
        iTween.MoveFrom(Panel.gameObject, iTween.Hash("x", Panel.gameObject.transform.localPosition.x - 50f, "time", 1f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        AlphaScript.AlphFade(Panel.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);

        // The button sound plays only when a live SoundsManager is present.
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }
    }
}
