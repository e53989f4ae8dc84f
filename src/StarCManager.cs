using UnityEngine;

/// <summary>
/// Holds only the static myScript hook and no behaviour of its own.
/// </summary>
public class StarCManager : MonoBehaviour {
	
	public static StarCManager myScript;
	
	void Awake(){
		myScript = this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
