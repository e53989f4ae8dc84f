using UnityEngine;

/// <summary>
/// Sits in the Loading scene: its Start loads SceneName, which the caller sets before loading
/// "Loading".
/// </summary>
public class LoadingManager : MonoBehaviour
{
    public static LoadingManager myScript;

    public static string SceneName;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        Application.LoadLevel(SceneName);
    }
}
