// Stand-in for the car-physics asset's controller (RCC_CarControllerV3), which can't be had here: it
// only holds the truck's Rigidbody; no physics runs.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public static RCC_CarControllerV3 myScript;

    public Rigidbody TempRigidBody;

    void Awake()
    {
        myScript = this;
        TempRigidBody = GetComponent<Rigidbody>();
    }
}
