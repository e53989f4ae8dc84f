/*
 * Counts star pickups. When this collider enters a trigger tagged StarC1, StarC2 or StarC3, the
 * matching flag blocks a second count, and LevelInfo.CollectedStars rises by one.
 * LevelManager.CheckHit_Stars then gets the new total and the star object is destroyed.
 * Show_StarBlast turns a star's BoxCollider into a trigger and hides its first child.
 */
using UnityEngine;

public class StarTrigger : MonoBehaviour {
	
	public static StarTrigger myScript;
	
	[HideInInspector]
	public bool Is_Star1 = false, Is_Star2 = false, Is_Star3 = false;
	
	void Awake(){
	myScript = this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider Obj){
		if(Obj.tag == "StarC1" && !Is_Star1){
			Is_Star1 = true;
			LevelInfo.myScript.CollectedStars += 1;
			LevelManager.myScript.CheckHit_Stars(LevelInfo.myScript.CollectedStars);
			Destroy(Obj.gameObject);
		}
		if(Obj.tag == "StarC2" && !Is_Star2){
			Is_Star2 = true;
			LevelInfo.myScript.CollectedStars += 1;
			LevelManager.myScript.CheckHit_Stars(LevelInfo.myScript.CollectedStars);
			Destroy(Obj.gameObject);
		}
		if(Obj.tag == "StarC3" && !Is_Star3){
			Is_Star3 = true;
			LevelInfo.myScript.CollectedStars += 1;
			LevelManager.myScript.CheckHit_Stars(LevelInfo.myScript.CollectedStars);
			Destroy(Obj.gameObject);
		}
	}
	
	public void Show_StarBlast(GameObject _star){
		_star.gameObject.GetComponent <BoxCollider>().isTrigger = true;
		_star.gameObject.transform.GetChild(0).gameObject.SetActive(false);
	}
}
