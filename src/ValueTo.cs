using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves an object's AudioSource volume, or else its Image fillAmount, to a value over time: sound
/// fades and the health bar. One move runs per object; a new call takes over from the running one.
/// </summary>
public class ValueTo : MonoBehaviour
{
    AudioSource Sound;
    Image Bar;
    float FromValue, ToValue, MoveTime, Delay, Elapsed;

    /// <summary>
    /// Linear whatever the ease. No time and no delay sets the value at once.
    /// </summary>
    public static void SetValueTo(GameObject obj, float value, float time, float delay, iTween.EaseType ease)
    {
        ValueTo move = obj.GetComponent<ValueTo>();
        if (move == null)
        {
            move = obj.AddComponent<ValueTo>();
        }

        move.Sound = obj.GetComponent<AudioSource>();
        move.Bar = obj.GetComponent<Image>();
        move.FromValue = move.Sound != null ? move.Sound.volume : (move.Bar != null ? move.Bar.fillAmount : value);
        move.ToValue = value;
        move.MoveTime = time;
        move.Delay = delay;
        move.Elapsed = 0f;
        move.enabled = true;

        if (time <= 0f && delay <= 0f)
        {
            move.SetValue(1f);
        }
    }

    void Update()
    {
        Elapsed += Time.deltaTime;
        if (Elapsed >= Delay)
        {
            SetValue(MoveTime <= 0f ? 1f : Mathf.Min((Elapsed - Delay) / MoveTime, 1f));
        }
    }

    void SetValue(float progress)
    {
        float value = FromValue + (ToValue - FromValue) * progress;
        if (Sound != null)
        {
            Sound.volume = value;
        }
        else if (Bar != null)
        {
            Bar.fillAmount = value;
        }

        if (progress >= 1f)
        {
            enabled = false;
        }
    }
}
