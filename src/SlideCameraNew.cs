using UnityEngine;

/// <summary>
/// Race camera: keeps its offset from the assigned truck while Is_Follow is set.
/// </summary>
public class SlideCameraNew : MonoBehaviour
{
    public static SlideCameraNew myScript;

    public bool Is_Follow;
    public Vector3 Offset;

    GameObject Target;

    void Awake()
    {
        myScript = this;
    }

    public void AssignTarget(GameObject _target)
    {
        Target = _target;
    }

    void LateUpdate()
    {
        if (Is_Follow && Target != null)
        {
            transform.position = Target.transform.position + Offset;
        }
    }
}
