/*
 * Replaces the mine with its blast: MineBlast spawns BlastPart at the mine's position, detaches it
 * so it outlives the mine, then destroys the mine object.
 */
using UnityEngine;

public class MineScript : MonoBehaviour {
	
	public static MineScript myScript;
	public GameObject BlastPart;
		
	void Awake(){
		myScript = this;
	}
	
	public void MineBlast(){
		GameObject obj = Instantiate(BlastPart, Vector3.zero, Quaternion.identity);
		obj.transform.parent = gameObject.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.parent = null;		
		
		Destroy(gameObject,0f);		
	}
}
