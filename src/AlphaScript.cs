using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the alpha of an object's own Image or Text. One fade runs per object; a new call takes over
/// from the running one, starting at the alpha it has reached.
/// </summary>
public class AlphaScript : MonoBehaviour
{
    Graphic Target;
    float FromAlpha, ToAlpha, FadeTime, Delay, Elapsed;

    /// <summary>
    /// Fades to alpha over time after delay, in linear steps whatever the ease. active true switches
    /// the object on first, so a hidden backdrop comes back when it is faded in again.
    /// </summary>
    public static void AlphFade(GameObject obj, float alpha, float time, float delay, iTween.EaseType ease, bool active)
    {
        if (active)
        {
            obj.SetActive(true);
        }

        AlphaScript fade = obj.GetComponent<AlphaScript>();
        if (fade == null)
        {
            fade = obj.AddComponent<AlphaScript>();
        }

        fade.Target = obj.GetComponent<Graphic>();
        fade.FromAlpha = fade.Target != null ? fade.Target.color.a : alpha;
        fade.ToAlpha = alpha;
        fade.FadeTime = time;
        fade.Delay = delay;
        fade.Elapsed = 0f;
        fade.enabled = true;

        // A fade with no time and no delay is done at once, even if the object is switched off next.
        if (time <= 0f && delay <= 0f)
        {
            fade.SetAlpha(1f);
        }
    }

    void Update()
    {
        Elapsed += Time.deltaTime;
        if (Elapsed >= Delay)
        {
            SetAlpha(FadeTime <= 0f ? 1f : Mathf.Min((Elapsed - Delay) / FadeTime, 1f));
        }
    }

    void SetAlpha(float progress)
    {
        if (Target != null)
        {
            Color c = Target.color;
            Target.color = new Color(c.r, c.g, c.b, FromAlpha + (ToAlpha - FromAlpha) * progress);
        }

        if (progress >= 1f)
        {
            enabled = false;
        }
    }
}
