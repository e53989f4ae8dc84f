using UnityEngine;

public class PauseManager : MonoBehaviour {

	public static PauseManager myScript;	
	
	// Use this for initialization
	
	void Awake(){
		myScript = this;	
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Pause_Out(){
		Time.timeScale = 1.0f;
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// timeScale is reset first, since the pause set it to 0. The current scene then reloads
	/// through Loading.
	/// </summary>
	public void Btn_Retry(){
		Time.timeScale = 1.0f;
		LoadingManager.SceneName = Application.loadedLevelName;
		Application.LoadLevel("Loading");
	}
	
	public void Btn_Resume(){
		Pause_Out();
	}
}
