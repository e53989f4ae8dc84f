using UnityEngine;

/// <summary>
/// Holds the truck that GameManager spawned.
/// </summary>
public class VehicleTilt : MonoBehaviour
{
    public static VehicleTilt myScript;

    [HideInInspector]
    public GameObject MyVehicle;

    void Awake()
    {
        myScript = this;
    }
}
