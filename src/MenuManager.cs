/*
 * Drives the main menu scene. On start it opens a panel chosen by MyGamePrefs.CameFrom, fills the
 * coin texts and level locks from PlayerPrefs, and starts the menu music. When MyAdsManager
 * exists, it also requests a menu ad and starts a repeating refresh of the sign-in label. Two
 * parallel level pickers share Selected_Level and the LevelImages sprites: a single one
 * (LevelObjs, Level_Stars, Selected_LevelNo) and a versus one (the Vs fields). Button handlers
 * store the chosen level and mode in PlayerPrefs, and LoadGame reads them back to pick a themed
 * scene name before opening the Loading scene.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.Advertisements;
using System.Text;
using UnityEngine.UI;
using Firebase.Analytics;

public class MenuManager : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so static callers reach whichever instance woke most recently.
	/// </summary>
	public static MenuManager myScript;
	public enum GameStates {Menu, Upgrade, LS, Packs, Mode};
	public GameStates GameState = GameStates.Menu;
	
	public int Selected_Level = 0;
	
	//level scroll scene
	public GameObject LevelScrollC;
	/// <summary>
	/// Index i holds the button for track i + 1. Child 0 is tinted on selection and child 1 is
	/// hidden once the track is unlocked; each star array needs at least three entries.
	/// </summary>
	public GameObject[] LevelObjs, LevelObjsVs, LevelStarsObjs, LevelStarsObjsVs;
	public Text Text_LevelNo, Text_LevelBTime, Text_LevelNoVs, Text_LevelBTimeVs;
	[HideInInspector]
	public Color  Color_Sel, Color_DSel;
	public Image LevelImage, LevelImageVs; 
	public Sprite[] LevelImages;
	
	//in app
	public Text[] Texts_InApp;
	
	//signin image and its sprites are communted 
	[HideInInspector]
	public Image SignInImage;
	[HideInInspector]
	public Sprite[] GPSignSprites;
	
	public Text Text_GPSign;
	public GameObject[] Btn_UnlockAllLevels, Btn_UnlockAllTrucks, Btn_UnlockAll;
	
	public Text[] Text_TotalCash;
	
	/// <summary>
	/// Track number carried between LoadGame calls; it keeps its old value when the stored game
	/// mode is neither 1 nor 2.
	/// </summary>
	private int _selectedTrack;
	
	void Awake(){
	myScript = this;
		
		//isvedio , prices and unlocked for stuff
		RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.Unlkd_LevelNo, 25);
		RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.Unlkd_LevelNoVs, 25);
		
		RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.Selected_LevelNo, 1);
		RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.Selected_LevelNoVs, 1);
		RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.Selected_GameMode, 1);
		RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.Selected_Vehicle, 1);
		
		
		
		RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.TotalCash, 1997997997);
		RS_SetPrefsHash.myScript.SetHashPrefs_String(MyGamePrefs.Level_Stars, "0000000000000000000000000");
		RS_SetPrefsHash.myScript.SetHashPrefs_String(MyGamePrefs.Level_StarsVs, "0000000000000000000000000");
		
		// Both best-time arrays are walked with the length of Level_BestTime, so Level_BestTimeVs
		// must be at least as long. A key is written only when missing, so saved times survive
		// each Awake.
		for (int i = 0; i< MyGamePrefs.Level_BestTime.Length; i++){
		if(!PlayerPrefs.HasKey(MyGamePrefs.Level_BestTime[i]))
			PlayerPrefs.SetString(MyGamePrefs.Level_BestTime[i], "00:00:00");
		
		if(!PlayerPrefs.HasKey(MyGamePrefs.Level_BestTimeVs[i]))
			PlayerPrefs.SetString(MyGamePrefs.Level_BestTimeVs[i], "00:00:00");
		}
	}
	// Use this for initialization
	void Start () {
		// Selected_Level starts at the stored unlocked count, not at the stored selection.
		Selected_Level = PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo);
		
		SetCoinsText();
		
		CheckLevelLock();
		
		
		// CameFrom is cleared before the tween so the next menu load falls back to the main panel.
		// "LC1" opens the single track picker, "LC2" the versus picker and "LF" the upgrade panel.
		if(MyGamePrefs.CameFrom == "LC1"){
			MyGamePrefs.CameFrom = string.Empty;
			Tween_SelectTrack.myScript.Tween_In();
		}else if(MyGamePrefs.CameFrom == "LC2"){
			MyGamePrefs.CameFrom = string.Empty;
			Tween_SelectTrackVS.myScript.Tween_In();
		}else if(MyGamePrefs.CameFrom == "LF"){
			MyGamePrefs.CameFrom = string.Empty;
			Tween_Upgrade.myScript.Tween_In();
		}else{
			Tween_Menu.myScript.Tween_In();
		// The welcome popup is scheduled three seconds later, only on the plain menu path and only
		// while the WELCOME key is absent.
		if(!PlayerPrefs.HasKey("WELCOME"))
			Tween_PopUp.myScript.Invoke("Tween_WelComeIn",3f);		
		}
		
		if(SoundsManager.myScript != null){
			SoundsManager.myScript.StopAllSounds();
			SoundsManager.myScript.PlaySound(SoundsManager.Sounds.MenuBG, true);
		}
		Invoke("Call_MenuAd",0f);	
		Check_InAppButtons();	
	}
	
	private void Call_MenuAd(){
		// Without an ads manager, neither the sign-in refresh nor the in-app price texts are ever
		// set up.
		if(MyAdsManager.myScript != null){
			MyAdsManager.myScript.MenuAd(PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo));
			Invoke("CheckSignInDelay", 1f);
		
			// Each price text is passed together with its own array index, so the order of
			// Texts_InApp decides which price lands where.
			for(int i = 0; i < Texts_InApp.Length; i++){
				MyAdsManager.myScript.Set_InAppPrice(Texts_InApp[i], i);
			}
		}
	}
	
	// inorder to stagger the sign in text and sprite
	private void CheckSignInDelay(){
		// Sprite 0 means signed in and sprite 1 signed out, so GPSignSprites needs two entries
		// whenever SignInImage is set.
		if(PlayGameServicesHandler.Instance.IsSignedIn()){
			if(SignInImage != null)
				SignInImage.sprite = GPSignSprites[0];
			
			if(Text_GPSign != null)
				Text_GPSign.text = "Sign Out";
		}else{
			if(SignInImage != null)
				SignInImage.sprite = GPSignSprites[1];
			
			if(Text_GPSign != null)
				Text_GPSign.text = "Sign In";
		}
		
		// After this first update, CheckSignInText repeats the same check every 2 seconds,
		// starting 3 seconds later.
		InvokeRepeating("CheckSignInText", 3f, 2f);
	}
	
	public void CheckSignInText(){
		if(PlayGameServicesHandler.Instance.IsSignedIn()){
		if(SignInImage != null)
				SignInImage.sprite = GPSignSprites[0];
			
			if(Text_GPSign != null)
				Text_GPSign.text = "Sign Out";
		}else{
			if(SignInImage != null)
				SignInImage.sprite = GPSignSprites[1];
			
			if(Text_GPSign != null)
				Text_GPSign.text = "Sign In";
		}
	}
	
	public void Check_InAppButtons(){
		
		//For trucks page
		if(PlayerPrefs.GetString(MyGamePrefs.Unlkd_Vehicle) == "111111"){
			for(int i = 0; i < Btn_UnlockAllTrucks.Length ; i ++){
				if(Btn_UnlockAllTrucks[i] != null)
				Btn_UnlockAllTrucks[i].gameObject.SetActive(false);
			}
		}
		
		//For level selection page
		if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo) >= 25 && PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNoVs) >= 25){
			for(int i = 0; i < Btn_UnlockAllLevels.Length ; i ++){
				if(Btn_UnlockAllLevels[i] != null)
				Btn_UnlockAllLevels[i].gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetString(MyGamePrefs.Unlkd_Vehicle) == "111111"){
				for(int i = 0; i < Btn_UnlockAll.Length ; i ++){
					if(Btn_UnlockAll[i] != null)
						Btn_UnlockAll[i].gameObject.SetActive(false);
				}	
			}			
		}
	}
	
	public void SelectMode(int _mode){
		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, _mode);
	}
	
	//here to choose the level select scroll view
	public void BtnAct_Level(int _levelNo){
		// _levelNo is 1-based: track 3 uses index 2 in Level_BestTime, LevelObjs and LevelImages.
		// A number above the unlocked count changes nothing but still plays the click.
		if(_levelNo <= PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo)){
			
			Selected_Level = _levelNo;
			
			Text_LevelNo.text = "Track " + _levelNo;
			Text_LevelBTime.text = "Best Time : " + PlayerPrefs.GetString(MyGamePrefs.Level_BestTime[_levelNo-1]);
			
			PlayerPrefs.SetInt(MyGamePrefs.Selected_LevelNo, Selected_Level);
			
			
			//zoom in and out effect
			for(int i = 0; i < LevelObjs.Length; i ++){
				if(i == _levelNo - 1){
					LevelObjs[i].transform.GetChild(0).GetComponent<Image>().color =  Color_Sel;
					iTween.ScaleTo(LevelObjs[i].gameObject, iTween.Hash ("x",0.9, "y",0.9,"time",0.25f,"delay",0f, "easeType",iTween.EaseType.easeOutExpo, "islocal",true));
					
					// Stars refresh only when the chosen index falls inside LevelObjs.
					Check_Stars(_levelNo);
				}else{
					LevelObjs[i].transform.GetChild(0).GetComponent<Image>().color = Color_DSel;
					iTween.ScaleTo(LevelObjs[i].gameObject, iTween.Hash ("x",0.75, "y",0.75,"time",0.25f,"delay",0f, "easeType",iTween.EaseType.easeOutExpo, "islocal",true));
				}
			}			
			
			LevelImage.sprite = LevelImages[_levelNo-1];

		}else{
			print ("Loked Level");
		}
	
		if(SoundsManager.myScript != null)
			SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct, false);
	}
	
	
	public void SetCoinsText(){
		for(int i = 0 ; i < Text_TotalCash.Length ; i++){
			// Concatenating with string.Empty turns the int into its decimal text.
			Text_TotalCash[i].text = string.Empty + GetCoins();
		}	
	}
	
	public int GetCoins(){
		return PlayerPrefs.GetInt(MyGamePrefs.TotalCash);
	}
	
	/// <summary>
	/// _Cash is a delta added to the stored total, so a negative value spends coins: a stored 500
	/// with _Cash -120 saves 380. The int sum wraps past int.MaxValue in C#'s default unchecked
	/// context.
	/// </summary>
	public void SetCoins(int _Cash){
		int SaveCash = PlayerPrefs.GetInt(MyGamePrefs.TotalCash);
		int cash = _Cash + SaveCash;
		PlayerPrefs.SetInt(MyGamePrefs.TotalCash, cash);
		SetCoinsText();
	}
	

	
	//here to check the stars of the level in the level select scroll
	private void Check_Stars(int _levelNo){
		// Level_Stars holds one digit per track. For track 4 and "0021...", index 3 is '1', so
		// only the first star image is enabled. Counts above 3 still show three stars, and a
		// non-digit character makes int.Parse throw.
		char[] StarsArray = PlayerPrefs.GetString(MyGamePrefs.Level_Stars).ToCharArray();
		int Stars = int.Parse(StarsArray[_levelNo-1].ToString());
		print("Level Star : " + Stars);
		
		for(int i = 0; i <3; i ++){
			if(i < Stars){
				LevelStarsObjs[i].gameObject.GetComponent<Image>().enabled = true;
			}else{
				LevelStarsObjs[i].gameObject.GetComponent<Image>().enabled = false;
			}
		}
	}
	
	
	
	public void BtnAct_LevelVs(int _levelNo){
		// Mirrors BtnAct_Level for the versus picker with the Vs arrays and key, but writes to the
		// same Selected_Level, reuses the single-mode LevelImages and plays no click sound.
		if(_levelNo <= PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNoVs)){
			
			Selected_Level = _levelNo;
			
			Text_LevelNoVs.text = "Track " + _levelNo;
			Text_LevelBTimeVs.text = "Best Time : " + PlayerPrefs.GetString(MyGamePrefs.Level_BestTimeVs[_levelNo-1]);
			
			PlayerPrefs.SetInt(MyGamePrefs.Selected_LevelNoVs, Selected_Level);
			
			
			//zoom in and out effect
			for(int i = 0; i < LevelObjsVs.Length; i ++){
				if(i == _levelNo - 1){
					LevelObjsVs[i].transform.GetChild(0).GetComponent<Image>().color =  Color_Sel;
					iTween.ScaleTo(LevelObjsVs[i].gameObject, iTween.Hash ("x",0.9, "y",0.9,"time",0.25f,"delay",0f, "easeType",iTween.EaseType.easeOutExpo, "islocal",true));
					
					Check_StarsVs(_levelNo);
				}else{
					LevelObjsVs[i].transform.GetChild(0).GetComponent<Image>().color = Color_DSel;
					iTween.ScaleTo(LevelObjsVs[i].gameObject, iTween.Hash ("x",0.75, "y",0.75,"time",0.25f,"delay",0f, "easeType",iTween.EaseType.easeOutExpo, "islocal",true));
				}
			}			
			
			LevelImageVs.sprite = LevelImages[_levelNo-1];

		}else{
			print ("Loked Level");
		}
	
	}
	//here to check the stars of the versus Level select scroll view

	private void Check_StarsVs(int _levelNo){
		char[] StarsArray = PlayerPrefs.GetString(MyGamePrefs.Level_StarsVs).ToCharArray();
		int Stars = int.Parse(StarsArray[_levelNo-1].ToString());
		print("Level Star : " + Stars);
		
		for(int i = 0; i <3; i ++){
			if(i < Stars){
				LevelStarsObjsVs[i].gameObject.GetComponent<Image>().enabled = true;
			}else{
				LevelStarsObjsVs[i].gameObject.GetComponent<Image>().enabled = false;
			}
		}
	}
	
	
	public void LoadGame(){
		// Restores normal speed, since the pause, help and intro panels set timeScale to 0.
		Time.timeScale = 1.0f;
		// Mode 1 reads the single selection and mode 2 the versus one. Any other mode reuses
		// _selectedTrack from an earlier call.
		if(PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode) == 1)
       		 _selectedTrack = PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo);
		else if (PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode) == 2)
			_selectedTrack = PlayerPrefs.GetInt (MyGamePrefs.Selected_LevelNoVs);
		// A track found in none of the three theme lists leaves LoadingManager.SceneName at
		// whatever it held before.
		if (MyGamePrefs.Theme1Levels.Contains (_selectedTrack))
    	    LoadingManager.SceneName = "1_Game_Desert";
    	else if (MyGamePrefs.Theme2Levels.Contains (_selectedTrack))
    	    LoadingManager.SceneName = "2_Game_Snow";
    	else if (MyGamePrefs.Theme3Levels.Contains (_selectedTrack))
    	    LoadingManager.SceneName = "3_Game_Greenery";
		
		
		if(SoundsManager.myScript != null){
			SoundsManager.myScript.StopAllSounds();
		}
		
		// The Loading scene opens with the chosen name left in LoadingManager.SceneName.
		Application.LoadLevel("Loading");
	}
	
	
	
	public void CheckLevelLock(){
		for(int i = 0; i < LevelObjs.Length; i ++){
			// With Unlkd_LevelNo at 5, buttons at indices 0 to 4 have child 1 hidden and the rest
			// are left as they are; nothing here shows child 1 again.
			if(i < PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo)){
				LevelObjs[i].transform.GetChild(1).gameObject.SetActive(false);
			}
		}
		
		for(int i = 0; i < LevelObjsVs.Length; i ++){
			if(i < PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNoVs)){
				LevelObjsVs[i].transform.GetChild(1).gameObject.SetActive(false);
			}
		}
	}

}
