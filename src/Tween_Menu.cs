/*
 * Animates the main menu in and out. Tween_In activates the menu and its title object, fades in a
 * fog and a black backing, cascades the two arrays of title pieces in from the left and slides the
 * car image from 100 units left. It then pops the buttons in between 2.2 s and 2.45 s, and when an
 * ads manager exists it hides the rate button for users who have rated and calls
 * MyAdsManager.ShowGPlusBtn. Tween_MenuOut zeroes those fades, shrinks every button to 0 and
 * deactivates the menu 0.3 s later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Tween_Menu : MonoBehaviour
{
    #region Variables
    public static Tween_Menu myScript;

    public GameObject Btn_Ach;
    public GameObject Btn_Sign;
    public GameObject Btn_Lb;
    public GameObject Btn_Rate;
    public GameObject Btn_Coins;
    public GameObject BtnPlay;
    public GameObject Btn_Store;
    public GameObject Btn_Set;
    public GameObject Btn_MG;

    public GameObject Ttl_Fog;
    public GameObject Ttl_Black;
    public GameObject Ttl_Car;
    public GameObject[] Ttl_4;
    public GameObject[] Ttl_OffRoad;

    public GameObject Ttl_Obj;
    #endregion

    #region Built-In Methods
    void Awake()
    {
        myScript = this;
        // Awake runs the first time the object is active, so the menu must start active in the
        // scene for myScript to be set; it is hidden at once and shown again only by Tween_In.
        gameObject.SetActive(false);
    }
    #endregion

    #region Local Tween Methods
    public void Tween_In()
    {
        gameObject.SetActive(true);
        Ttl_Obj.gameObject.SetActive(true);
        AlphaScript.AlphFade(Ttl_Fog.gameObject, 0.5f, 1f, 0.6f, iTween.EaseType.easeInOutQuad, true);

        AlphaScript.AlphFade(Ttl_Black.gameObject, 1f, 1f, 0.2f, iTween.EaseType.easeInOutQuad, true);

        // Ttl_4 and Ttl_OffRoad use the same stagger: element 1 gets a fade argument of 0.11 and a
        // slide delay of 0.13 s, each step adding 0.1, so both arrays start together and run side
        // by side.
        for (int i = 0; i < Ttl_4.Length; i++)
        {
            AlphaScript.AlphFade(Ttl_4[i].gameObject, 1f, 1f, (i + 0.1f) / 10, iTween.EaseType.easeInOutQuad, true);
            iTween.MoveFrom(Ttl_4[i].gameObject, iTween.Hash("x", Ttl_4[i].gameObject.transform.localPosition.x - 50, "time", 1f, "delay", (i + 0.3) / 10f,
                                          "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));
        }

        for (int j = 0; j < Ttl_OffRoad.Length; j++)
        {
            AlphaScript.AlphFade(Ttl_OffRoad[j].gameObject, 1f, 1f, (j + 0.1f) / 10, iTween.EaseType.easeInOutQuad, true);
            iTween.MoveFrom(Ttl_OffRoad[j].gameObject, iTween.Hash("x", Ttl_OffRoad[j].gameObject.transform.localPosition.x - 50, "time", 1f, "delay", (j + 0.3f) / 10f,
                                          "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));

        }

        AlphaScript.AlphFade(Ttl_Car.gameObject, 1f, 1f, 0.5f, iTween.EaseType.easeInOutQuad, true);

        // The car travels twice as far as the title pieces, from 100 units left of its current
        // local x, and starts 0.5 s in, so its slide ends at 1.5 s.
        iTween.MoveFrom(Ttl_Car.gameObject, iTween.Hash("x", Ttl_Car.gameObject.transform.localPosition.x - 100, "time", 1f, "delay", 0.5f,
                                          "easeType", iTween.EaseType.easeInOutQuad, "islocal", true));


         // Buttons wait until about 2.2 s, after the car's slide has ended; Sign comes first at
         // 2.2 s, then Ach and Lb, Coins, Play, Settings, and the last three together at 2.45 s.
         iTween.ScaleTo(Btn_Ach.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 2.25f, "easeType", iTween.EaseType.spring, "islocal", true));
         iTween.ScaleTo(Btn_Sign.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 2.20f, "easeType", iTween.EaseType.spring, "islocal", true));
         iTween.ScaleTo(Btn_Lb.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 2.25f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Coins.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 2.3f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(BtnPlay.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 2.35f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Set.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 2.4f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Store.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 2.45f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_MG.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 2.45f, "easeType", iTween.EaseType.spring, "islocal", true));
    
        iTween.ScaleTo(Btn_Rate.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 2.45f, "easeType", iTween.EaseType.spring, "islocal", true));

        // Btn_Rate has already been given its delayed scale-up above, so for rated users it is
        // deactivated here before that pop-in would show.
        if (AdsManager.Instance != null)
        {
            if (AdsManager.Instance.IsRated && Btn_Rate != null)
            {
                Btn_Rate.gameObject.SetActive(false);
            }
            MyAdsManager.ShowGPlusBtn();
        }
    }

    /// <summary>
    /// Fades and shrinks all start with no delay, and the menu is switched off 0.3 s later so the
    /// 0.25 s shrink tweens finish first; an inactive object stops updating, which would leave them
    /// part-way.
    /// </summary>
    public void Tween_MenuOut()
    {
        for (int i = 0; i < Ttl_4.Length; i++)
        {
            AlphaScript.AlphFade(Ttl_4[i].gameObject, 0f, 0f, 0f, iTween.EaseType.easeInOutQuad, true);
        }

        for (int j = 0; j < Ttl_OffRoad.Length; j++)
        {
            AlphaScript.AlphFade(Ttl_OffRoad[j].gameObject, 0f, 0f, 0f, iTween.EaseType.easeInOutQuad, true);
        }

        AlphaScript.AlphFade(Ttl_Car.gameObject, 0f, 0f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Fog.gameObject, 0f, 0f, 0f, iTween.EaseType.easeInOutQuad, true);
        AlphaScript.AlphFade(Ttl_Black.gameObject, 0f, 0f, 0f, iTween.EaseType.easeInOutQuad, true);

        iTween.ScaleTo(Btn_Ach.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Sign.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Lb.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Coins.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(BtnPlay.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Set.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Store.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_MG.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(Btn_Rate.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.spring, "islocal", true));
        UtilityRS.myScript.SetActiveWithDelay(this.gameObject, false, 0.3f);
        // Unlike the show call in Tween_In, this runs whether or not an ads manager instance
        // exists.
        MyAdsManager.HideGPlusBtn();
    }
    #endregion
}
