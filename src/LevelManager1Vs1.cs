/*
 * Only stores inspector data for recording levels and exposes its instance through myScript, set
 * in Awake.
 */
using UnityEngine;

public class LevelManager1Vs1 : MonoBehaviour
{
    public static LevelManager1Vs1 myScript;

    public bool Is_NeedToRecord;
    public int SelectedLevel;

    public int RecordingLevel;

    public GameObject[] Levels;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        
    }

    
}
