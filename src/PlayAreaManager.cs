/*
 * Runs the in-game HUD. It shows a one-time help panel, feeds a progress slider from the player's
 * x position, animates the accelerate and brake buttons, and opens the pause and intro panels.
 * Each panel that pauses sets Time.timeScale to 0, and its matching close method sets it back to
 * 1.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class PlayAreaManager : MonoBehaviour {	
	
	public static PlayAreaManager myScript;
	
	public GameObject Canvas_Pause;
	
	[HideInInspector]
	public bool Is_ProgressBar, Is_On;
	public GameObject Slider_ProgressBar;
	public GameObject Panel_PBar, Panel_TTime, PanelTime, Panel_ReachStar, Panel_HitStar, Panel_Rounds, Panel_Help, Panel_StopVehicle, Panel_Hit;
	public GameObject Btn_Accel, Btn_Brake;

	void Awake(){
		myScript = this;
	}
	
	// Use this for initialization
	void Start () {
		
		// NEEDHELP is written before the panel opens, so help appears only on the first play; time
		// stays frozen until Help_Out runs.
		if(!PlayerPrefs.HasKey("NEEDHELP")){
			PlayerPrefs.SetString("NEEDHELP", "DONE");
			Panel_Help.gameObject.SetActive(true);
			Time.timeScale = 0.0f;
		}
	}
	
	public void Help_Out(){
		Time.timeScale = 1.0f;
		Panel_Help.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Is_On and Is_ProgressBar are hidden fields that start false, so the bar updates only
		// after something sets both.
		if(Is_On && GameManager.myScript != null && LevelManager.myScript != null){
			if(Is_ProgressBar){
				if(Slider_ProgressBar.GetComponent<Slider>()){
					// Each frame the slider maximum is the end point's x and the value is the
					// player's x. With a minimum of 0, a player at x 40 on a level ending at 200
					// fills a fifth of the bar.
					Slider_ProgressBar.GetComponent<Slider>().maxValue = LevelManager.myScript.CurrentLevel.GetComponent<LevelInfo>().Point_End.transform.position.x;
					if(GameManager.myScript.MyPlayer != null){
					Slider_ProgressBar.GetComponent<Slider>().value = GameManager.myScript.MyPlayer.transform.position.x;
					}
				}
			}
		}
	}
	
	public void BtnAct_Pause(){
		Canvas_Pause.gameObject.SetActive(true);
		Time.timeScale = 0.0f;
	}
	
	public void BtnAct_Accel(bool _trigger){
		Btn_Accel.GetComponent<Animator>().SetBool("Anim", _trigger);
	}
	
	public void BtnAct_Brake(bool _trigger){
		Btn_Brake.GetComponent<Animator>().SetBool("Anim", _trigger);
	}
	
	/// <summary>
	/// Only Carrer shows an intro panel. Lava levels win over star levels, and both freeze
	/// time until Panel_Out.
	/// </summary>
	public void Check_LevelType(){
		if(GameManager.myScript.GameType == GameManager.GameTypes.Carrer){
			if(MyGamePrefs.LavaLevles.Contains(LevelManager.myScript.SelectedLevel)){
				Panel_StopVehicle.gameObject.SetActive(true);
				Time.timeScale = 0.0f;
			}else if(MyGamePrefs.StarLevles.Contains(LevelManager.myScript.SelectedLevel)){
				Panel_Hit.gameObject.SetActive(true);
				Time.timeScale = 0.0f;
			}
		}
	}
	
	public void Panel_Out(){
		Time.timeScale = 1.0f;
		Panel_StopVehicle.gameObject.SetActive(false);
		Panel_Hit.gameObject.SetActive(false);
	}
}
