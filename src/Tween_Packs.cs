/*
 * Animates a pack-selection screen in and out using iTween tweens and AlphaScript fades. Awake
 * puts the instance in the static myScript and hides the object, so Tween_In must run before
 * anything shows. Tween_In reactivates the object, slides the panel in, fades the backdrop and
 * title, and grows each entry of Packs in turn. Tween_Out shrinks and fades the same elements and
 * hands the deactivation of both AlphaBG and the object to UtilityRS.
 */
using UnityEngine;

public class Tween_Packs : MonoBehaviour
{
    /// <summary>
    /// Set by Awake; if more than one instance wakes, the last one to wake is the one stored.
    /// </summary>
    public static Tween_Packs myScript;

    public GameObject AlphaBG;

    public GameObject Ttl_Panel;
    public GameObject Ttl_Text;
    public GameObject Ttl_Icon;

    public GameObject[] Packs;

    public GameObject Panel;

    void Awake()
    {
        myScript = this;
        // Because the object is made inactive here, Unity does not run Start until Tween_In
        // reactivates it.
        gameObject.SetActive(false);
    }

    void Start()
    {
    }

    public void Tween_In()
    {
        this.gameObject.SetActive(true);
        AlphaScript.AlphFade(AlphaBG.gameObject, 0.9f, 0.25f, 0.6f, iTween.EaseType.linear, true);
        // MoveFrom starts the panel 50 units left of its current local x and slides it back over 1
        // s. For example, a local x of 200 starts at 150.
        iTween.MoveFrom(Panel.gameObject, iTween.Hash("x", Panel.gameObject.transform.localPosition.x - 50f, "time", 1f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        AlphaScript.AlphFade(Panel.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Panel.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Text.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Icon.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);

        for (int i = 0; i < Packs.Length; i++)
        {
            // The delay (i + 0.1) / 10 staggers the packs 0.1 s apart: pack 0 at 0.01 s, pack 1 at
            // 0.11 s, pack 2 at 0.21 s. Each tween grows its pack to local scale 1 over 0.25 s.
            iTween.ScaleTo(Packs[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", ((i + 0.1f) / 10f), "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        }

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct);
        }
    }

    public void Tween_Out()
    {
        AlphaScript.AlphFade(AlphaBG.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, false);

        for (int i = 0; i < Packs.Length; i++)
        {
            iTween.ScaleTo(Packs[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutExpo, "islocal", true));
        }

        AlphaScript.AlphFade(Panel.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Panel.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Text.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl_Icon.gameObject, 0f, 0.25f, 0f, iTween.EaseType.linear, true);

        // UtilityRS is given 0.5, which is longer than the 0.25 s scale-downs above. Unlike
        // SoundsManager, UtilityRS.myScript is used without a null check, so an instance must
        // exist.
        UtilityRS.myScript.SetActiveWithDelay(AlphaBG.gameObject, false, 0.5f);
        UtilityRS.myScript.SetActiveWithDelay(this.gameObject, false, 0.5f);
    }

}
