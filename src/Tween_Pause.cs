/*
 * Registers itself in the static myScript on Awake; Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Pause : MonoBehaviour
{
    public static Tween_Pause myScript;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
    }

    void Update()
    {
    }

}
