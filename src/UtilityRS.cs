using System.Collections;
using UnityEngine;

/// <summary>
/// Shared helpers for the screens. Survives scene loads, like SoundsManager, so the race screens reach
/// it through myScript too.
/// </summary>
public class UtilityRS : MonoBehaviour
{
    public static UtilityRS myScript;

    void Awake()
    {
        myScript = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Switches the object on or off after delay seconds of game time, through a coroutine on this
    /// object, so the screens can finish their tweens first.
    /// </summary>
    public void SetActiveWithDelay(GameObject obj, bool state, float delay)
    {
        StartCoroutine(SetActiveAfter(obj, state, delay));
    }

    IEnumerator SetActiveAfter(GameObject obj, bool state, float delay)
    {
        yield return new WaitForSeconds(delay);
        // The object may have gone with its scene meanwhile.
        if (obj != null)
        {
            obj.SetActive(state);
        }
    }
}
