using UnityEngine;

/// <summary>
/// On each truck prefab; the last truck spawned becomes myScript.
/// </summary>
public class VehicleDamage : MonoBehaviour
{
    public static VehicleDamage myScript;

    public GameObject BlastPart;

    void Awake()
    {
        myScript = this;
    }

    /// <summary>
    /// Puts the blast at the truck the way MineScript.MineBlast puts it at a mine, plays the blast
    /// sound and removes the wrecked truck; GameManager only drops its reference when it spawns the
    /// next one.
    /// </summary>
    public void VehicleBlast()
    {
        GameObject obj = Instantiate(BlastPart, Vector3.zero, Quaternion.identity);
        obj.transform.parent = gameObject.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.parent = null;

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.Blast, false);
        }

        Destroy(gameObject);
    }
}
