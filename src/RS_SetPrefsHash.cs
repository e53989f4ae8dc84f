using UnityEngine;

/// <summary>
/// Writes default prefs. A default is written only when its key is missing, so saved progress survives
/// every menu load. It must wake before MenuManager, whose Awake calls it.
/// </summary>
public class RS_SetPrefsHash : MonoBehaviour
{
    public static RS_SetPrefsHash myScript;

    void Awake()
    {
        myScript = this;
    }

    public void SetHashPrefs_Int(string _key, int _value)
    {
        if (!PlayerPrefs.HasKey(_key))
        {
            PlayerPrefs.SetInt(_key, _value);
        }
    }

    public void SetHashPrefs_String(string _key, string _value)
    {
        if (!PlayerPrefs.HasKey(_key))
        {
            PlayerPrefs.SetString(_key, _value);
        }
    }
}
