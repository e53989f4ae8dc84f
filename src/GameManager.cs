/*
 * Runs one play session: it spawns the chosen vehicle, times the run, tracks health, and settles
 * the level as complete or failed, saving coins, best times, star digits and unlocks in
 * PlayerPrefs. Other scripts reach it through the static myScript. GameState steers the flow.
 * Update runs the clock only in AtGamePlay, CheckStarLC skips Call_LC once AtLC or AtLF is set,
 * and ApplyDamage then only zeroes the bar. Completion ends in Call_LC, either directly or through
 * LC_Cal. Failure goes through Call_LFBlast, which on HittingObjects levels may respawn the
 * vehicle through ReInstantiate instead. Button handlers reset Time.timeScale to 1 and load the
 * "Loading" scene with LoadingManager.SceneName set.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour 
{
		/// <summary>
		/// SetGameState takes indices that differ from these numbers: 2 gives AtLC, 3 gives AtLF
		/// and 4 gives AtPause.
		/// </summary>
		public enum GameStates{None = 0, AtGamePlay = 1, AtPause = 2, AtLF = 3, AtLC = 4}
		/// <summary>
		/// CheckGameType maps the stored modes 1, 2 and 3 to these values 0, 1 and 2.
		/// </summary>
		public enum GameTypes{Carrer = 0, Vs1 = 1, MP = 2}

		/// <summary>
		/// Set in Awake, so the instance that woke last is the one other scripts reach.
		/// </summary>
		public static GameManager myScript;
		public GameStates GameState;
		public GameTypes GameType;

		public Text Text_CurrentTime, Text_TargetTime;
		/// <summary>
		/// A 1-based number. Check_Vehicle reads Players[Sel_Vehicle-1], so 0 indexes -1 and
		/// throws.
		/// </summary>
		public int Selected_VehicleNo;
		public GameObject[] Players;
		public GameObject MyPlayer;
		public Text[] Text_TotalCash;

		[HideInInspector]
		public float TimeInSec;

		int min, Sec, Hundredths;
		/// <summary>
		/// The amount passed to the last AddCoins call, which DoubleVideoReward pays out again.
		/// </summary>
		int LastAwardCoins;

		public Image HealthBar_Green;
		public Text Text_Health;

		[HideInInspector]
		public int Health = 100;

		void Awake () 
		{
				myScript = this;
		}

		void Start () 
		{
				TimeInSec = 0f;

				if(MyAdsManager.myScript != null)
				{
						MyAdsManager.myScript.IngameAd (PlayerPrefs.GetInt (MyGamePrefs.Selected_LevelNo));
				}
			
				if(SoundsManager.myScript != null)
				{
						SoundsManager.myScript.PlaySound (SoundsManager.Sounds.PlayAreaBG, true);
				}
		}

		public void CheckForVehicle()
	{
		// Outside test mode with a level loaded, the game type and vehicle come from PlayerPrefs.
		// Otherwise the Inspector value of Selected_VehicleNo is used unchanged.
		if (LevelManager.myScript.CurrentLevel != null && LevelManager.myScript.Is_Test == false )
		{
			CheckGameType( PlayerPrefs.GetInt ( MyGamePrefs.Selected_GameMode)); 
			Selected_VehicleNo = PlayerPrefs.GetInt (MyGamePrefs.Selected_Vehicle);
		}
		
		Check_Vehicle(Selected_VehicleNo);
	}

	public void Check_Vehicle (int Sel_Vehicle)
	{
		print("Selected Vehicle : " + Sel_Vehicle);

			// Only the reference is cleared here; this method does not destroy the earlier vehicle
			// object.
			if(MyPlayer != null)
			{
				MyPlayer = null;
			}

			// The prefab's local position and rotation are used as the world pose of the new copy.
			MyPlayer = Instantiate(Players[Sel_Vehicle-1].gameObject, Players[Sel_Vehicle-1].gameObject.transform.localPosition, Players[Sel_Vehicle-1].gameObject.transform.localRotation);
			SlideCameraNew.myScript.AssignTarget (MyPlayer);
			VehicleTilt.myScript.MyVehicle = MyPlayer;

			// Following is turned back on because Call_LFBlast turns it off before a respawn.
			SlideCameraNew.myScript.Is_Follow = true;
		print("Assigned Vehicle Here");
	}

		void Update () 
		{
				if(GameState == GameStates.AtGamePlay)
				{
						// The clock runs only on ReachTheDestination levels and only during play, so pausing
						// freezes TimeInSec.
						if(LevelInfo.myScript.LevelType == LevelInfo.LevelTypes.ReachTheDestination)
						{
								Timer ();
						}
				}
		}

		public void SetCoinsText()
		{
				// Every label gets the same saved total.
				for(int i=0;i<(Text_TotalCash.Length);i++)
				{
						Text_TotalCash[i].text = "" + GetCoins ();
				}
		}

		public int GetCoins()
		{
				return PlayerPrefs.GetInt (MyGamePrefs.TotalCash);
		}

		/// <summary>
		/// Adds like AddCoins but leaves LastAwardCoins unchanged, so a later DoubleVideoReward
		/// still repeats the earlier award.
		/// </summary>
		public void SetCoins(int _Cash)
		{
				int Cash = PlayerPrefs.GetInt (MyGamePrefs.TotalCash);
				int NewCash = _Cash + Cash;

				PlayerPrefs.SetInt (MyGamePrefs.TotalCash, NewCash);

				SetCoinsText ();
		}

		public void Timer()
		{
				TimeInSec += Time.deltaTime;

				// Minutes and seconds come from the time rounded up. For example, 65.25 s gives
				// 66, so min is 1 and Sec is 6, and Hundredths is 6525 % 100 = 25,
				// shown as "01:06:25s".
				min = Mathf.CeilToInt (TimeInSec)/60;
				Sec = Mathf.CeilToInt (TimeInSec)%60;
				Hundredths = Mathf.CeilToInt (TimeInSec*100)%100;

				Text_CurrentTime.text = "" + min.ToString("00") + ":" + Sec.ToString("00") + ":" + Hundredths.ToString("00") + "s";

				// Timer runs every frame, so once the time passes the target with a nonzero star
				// count, Set_Timer is called again on each frame after that.
				if(TimeInSec > LevelManager.myScript.CurrentTargetTime && LevelManager.myScript.CurrentStarCount!=0)
				{
						LevelManager.myScript.CurrentLevel.GetComponent<LevelInfo>().Set_Timer();
				}
		}

		public void SetGameState(int StateIndex)
		{
				// Index 1 also starts the ghost in Vs1. Indices outside 0 to 4 leave GameState as
				// it was.
				switch (StateIndex) 
				{
				case 0:
						GameState= GameStates.None;
						break;
				case 1:
						GameState= GameStates.AtGamePlay;
						if(GameType == GameTypes.Vs1 && GhostManager.myScript != null)
						{
								GhostManager.myScript.SetGhost ();
						}
						break;
				case 2:
						GameState= GameStates.AtLC;
						break;
				case 3:
						GameState= GameStates.AtLF;
						break;
				case 4:
						GameState= GameStates.AtPause;
						break;
				default:
						break;
				}
		}

		public void CheckGameType(int _mode)
		{
				// Any other value, including 0 for a missing key, leaves GameType as it was.
				switch (_mode) 
				{
				case 1:
						GameType = GameTypes.Carrer;
						break;
				case 2:
						GameType = GameTypes.Vs1;
						break;
				case 3:
						GameType = GameTypes.MP;
						break;
				default:
						break;
				}
		}

		public void BtnAct_NextLC()
	{
		Time.timeScale=1;

		// Mode 1 records "LC1" and mode 2 records "LC2"; any other mode leaves CameFrom unchanged.
		if(PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode) == 1)
		{
			MyGamePrefs.CameFrom = "LC1";
		}else if(PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode) == 2)
		{
			MyGamePrefs.CameFrom = "LC2";
		}

		LoadingManager.SceneName = "Menu";
		Application.LoadLevel("Loading");
	}
	
	// For calculating the stars according to the completion of the Level
	public void LC_Cal()
	{
		// Needs GhostManager.myScript even outside Vs1. A false Is_Reached counts as completion;
		// true fails the level and shows the AI-reached panel.
		if(GhostManager.myScript.Is_Reached==false)
		{
			myScript.SetGameState(2);
			print("Got " + LevelManager.myScript.CurrentStarCount + " Stars");
			myScript.Call_LC();
			
			if(myScript.GameType == GameTypes.Carrer)
			{
				// One digit character per level, at index level number minus one. For example,
				// with "0120", level 3 and 3 stars, '2' < 3, so the string becomes "0130". A lower
				// or equal count writes nothing.
				char[] StarsArray = PlayerPrefs.GetString(MyGamePrefs.Level_Stars).ToCharArray();
				// Only the first digit of the star count is stored.
				char[] CountDigits = LevelManager.myScript.CurrentStarCount.ToString().ToCharArray();
				print("" + (int.Parse(CountDigits[0].ToString())));
				if( int.Parse(StarsArray[PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo)-1].ToString()) < LevelManager.myScript.CurrentStarCount)
				{
					StarsArray[PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo)-1]= CountDigits[0];
					PlayerPrefs.SetString(MyGamePrefs.Level_Stars, new string(StarsArray));
					print(CountDigits[0]);
				}	
			}
			else
			{
				// Every non-Career type, MP included, uses the Vs star string and level number.
				char[] StarsArray = PlayerPrefs.GetString(MyGamePrefs.Level_StarsVs).ToCharArray();
				char[] CountDigits = LevelManager.myScript.CurrentStarCount.ToString().ToCharArray();
				print("" + (int.Parse(CountDigits[0].ToString())));
				if( int.Parse(StarsArray[PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNoVs)-1].ToString()) < LevelManager.myScript.CurrentStarCount)
				{
					StarsArray[PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNoVs)-1]= CountDigits[0];
					PlayerPrefs.SetString(MyGamePrefs.Level_StarsVs, new string(StarsArray));
					print(CountDigits[0]);
				}	
			}
			
			// Recording and ghost playback end only when a LevelsAI instance exists.
			if(LevelsAI.myScript != null)
			{
				LevelsAI.myScript.record = false;
				GhostManager.myScript.StopGhost();
			}
		}
		else
		{
			print("Level Fail");
			myScript.SetGameState(3);
			
			Tween_AIReached.myScript.Tween_IN();
			print("AI Reached");
		}


	}


	public void Call_LC()
	{
		if(RCC_CarControllerV3.myScript != null)
		{
			// A kinematic body freezes the car so physics no longer moves it after the finish.
			RCC_CarControllerV3.myScript.TempRigidBody.isKinematic = true;
		}

		SetGameState (2);
		Tween_LC.myScript.Tween_LCIN();
		Tween_LC.myScript.Text_LCTime.text = "" + Text_CurrentTime.text;

		if(myScript.GameType == GameTypes.Carrer)
		{
				// Full coins come only from the highest unlocked level. Replays pay a fifth with
				// integer division, so 120 gives 24 and 4 gives 0.
				if( PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo) == PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo) )
				{
						Tween_LC.myScript.Text_TotalCoins.text = ""+ LevelManager.myScript.CurrentLevel.GetComponent<LevelInfo>().LevelCoins;
						AddCoins(LevelManager.myScript.CurrentLevel.GetComponent<LevelInfo>().LevelCoins);
				}
				else
				{
						Tween_LC.myScript.Text_TotalCoins.text = ""+ LevelManager.myScript.CurrentLevel.GetComponent<LevelInfo>().LevelCoins/5 ;
						AddCoins(LevelManager.myScript.CurrentLevel.GetComponent<LevelInfo>().LevelCoins/5);
				}

				// Best times are indexed by LevelManager.SelectedLevel, while coins and unlocks
				// use the stored Selected_LevelNo. The float key is used for comparison, and the
				// string key keeps the formatted text for display.
				if( PlayerPrefs.HasKey(MyGamePrefs.Level_DummyBestTime[LevelManager.myScript.SelectedLevel-1]) == false )
				{
					// For Current Level's best time should be stored
					PlayerPrefs.SetFloat(MyGamePrefs.Level_DummyBestTime[LevelManager.myScript.SelectedLevel-1], TimeInSec);
					PlayerPrefs.SetString(MyGamePrefs.Level_BestTime[LevelManager.myScript.SelectedLevel-1], Text_CurrentTime.text);
					Tween_LC.myScript.Text_BestTime.text = "" + Text_CurrentTime.text;
				}
				else
				{
					// For Current Level's best time should be stored
					float PrevTime = PlayerPrefs.GetFloat(MyGamePrefs.Level_DummyBestTime[LevelManager.myScript.SelectedLevel-1]);
					// Only a strictly lower time replaces the record; an equal time keeps the old
					// text.
					if(TimeInSec < PrevTime)
					{
							print ("New Best Time : " + TimeInSec);
							PlayerPrefs.SetString(MyGamePrefs.Level_BestTime[LevelManager.myScript.SelectedLevel-1], Text_CurrentTime.text);
							PlayerPrefs.SetFloat(MyGamePrefs.Level_DummyBestTime[LevelManager.myScript.SelectedLevel-1], TimeInSec);
							Tween_LC.myScript.Text_BestTime.text = "" + Text_CurrentTime.text;
					}
					else
					{
							Tween_LC.myScript.Text_BestTime.text = ""+ PlayerPrefs.GetString(MyGamePrefs.Level_BestTime[LevelManager.myScript.SelectedLevel-1]);
					}
				}

				// Only finishing the highest unlocked level unlocks the next one, so replays
				// unlock nothing, and the last level has no next one.
				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo) <= PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo) && PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo) < MyGamePrefs.Level_BestTime.Length)
				{
						PlayerPrefs.SetInt(MyGamePrefs.Unlkd_LevelNo, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo)+1);
				}

				if(MyAdsManager.myScript != null)
				{
						MyAdsManager.myScript.LevelCompAd(PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo));
						MyAdsManager.myScript.CheckRate(PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo), 1f);
						MyAdsManager.myScript.CheckShare(PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo), 1f);
						MyAdsManager.myScript.CheckAch_Unlock();
						// The leaderboard gets the unlocked level number after the increment
						// above.
						MyAdsManager.myScript.Push_LB(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNo));
				}

				if(SoundsManager.myScript != null)
				{
						SoundsManager.myScript.StopAllSounds();
						SoundsManager.myScript.PlaySound(SoundsManager.Sounds.LC, false);
				}

		}
		else if(myScript.GameType == GameTypes.Vs1)
		{
		// Mirrors the Career branch using the Vs keys. An MP game matches neither branch, so it
		// only sets the state, opens the panel and copies the time.
		if( PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNoVs) == PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNoVs) )
				{
						Tween_LC.myScript.Text_TotalCoins.text = ""+ LevelManager.myScript.CurrentLevel.GetComponent<LevelInfo>().LevelCoins;
						AddCoins(LevelManager.myScript.CurrentLevel.GetComponent<LevelInfo>().LevelCoins);
				}
				else
				{
						Tween_LC.myScript.Text_TotalCoins.text = ""+ LevelManager.myScript.CurrentLevel.GetComponent<LevelInfo>().LevelCoins/5 ;
						AddCoins(LevelManager.myScript.CurrentLevel.GetComponent<LevelInfo>().LevelCoins/5);
				}

				if( PlayerPrefs.HasKey(MyGamePrefs.Level_DummyBestTimeVs[LevelManager.myScript.SelectedLevel-1]) == false )
				{
						// For Current Level's best time should be stored
						PlayerPrefs.SetFloat(MyGamePrefs.Level_DummyBestTimeVs[LevelManager.myScript.SelectedLevel-1], TimeInSec);
						PlayerPrefs.SetString(MyGamePrefs.Level_BestTimeVs[LevelManager.myScript.SelectedLevel-1], Text_CurrentTime.text);
						Tween_LC.myScript.Text_BestTime.text = "" + Text_CurrentTime.text;
				}
				else
				{
						// For Current Level's best time should be stored
						float PrevTime = PlayerPrefs.GetFloat(MyGamePrefs.Level_DummyBestTimeVs[LevelManager.myScript.SelectedLevel-1]);
						if(TimeInSec < PrevTime)
						{
								print ("New Best Time : " + TimeInSec);
								PlayerPrefs.SetString(MyGamePrefs.Level_BestTimeVs[LevelManager.myScript.SelectedLevel-1], Text_CurrentTime.text);
								PlayerPrefs.SetFloat(MyGamePrefs.Level_DummyBestTimeVs[LevelManager.myScript.SelectedLevel-1], TimeInSec);
								Tween_LC.myScript.Text_BestTime.text = "" + Text_CurrentTime.text;
						}
						else
						{
								Tween_LC.myScript.Text_BestTime.text = ""+ PlayerPrefs.GetString(MyGamePrefs.Level_BestTimeVs[LevelManager.myScript.SelectedLevel-1]);
						}
				}

				if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNoVs) <= PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNoVs) && PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNoVs) < MyGamePrefs.Level_BestTimeVs.Length)
				{
						PlayerPrefs.SetInt(MyGamePrefs.Unlkd_LevelNoVs, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNoVs)+1);
				}

				if(MyAdsManager.myScript != null)
				{
						MyAdsManager.myScript.LevelCompAd(PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNoVs));
						MyAdsManager.myScript.CheckRate(PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNoVs), 1f);
						MyAdsManager.myScript.CheckShare(PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNoVs), 1f);
						MyAdsManager.myScript.CheckAch_Unlock();
						MyAdsManager.myScript.Push_LB(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_LevelNoVs));
				}

				if(SoundsManager.myScript != null)
				{
						SoundsManager.myScript.StopAllSounds();
						SoundsManager.myScript.PlaySound(SoundsManager.Sounds.LC, false);
				}

		}
	}

	/// <summary>
	/// Does not change GameState; callers set AtLF themselves. The ad call reads the Career level
	/// number whatever the game type.
	/// </summary>
	public void Call_LF()
	{
		Tween_LC.myScript.Tween_LFIN();

		if(MyAdsManager.myScript != null)
		{
				MyAdsManager.myScript.LevelFailAd(PlayerPrefs.GetInt(MyGamePrefs.Selected_LevelNo));
		}

		if(SoundsManager.myScript != null)
		{
				SoundsManager.myScript.StopAllSounds();
				SoundsManager.myScript.PlaySound(SoundsManager.Sounds.LF, false);
		}

		SetCoinsText ();
	}


	public void Call_LFBlast()
	{
		// A HittingObjects level allows rounds until RoundsCount reaches 3 or 3 stars are
		// collected. With RoundsCount 1 and 2 stars, it becomes 2 and the vehicle respawns after 2
		// seconds showing "2 of 3".
		if(LevelInfo.myScript.LevelType == LevelInfo.LevelTypes.HittingObjects)
		{
				if( LevelInfo.myScript.RoundsCount < 3 && LevelInfo.myScript.CollectedStars < 3 )
			{
				LevelInfo.myScript.RoundsCount++;
				Invoke("ReInstantiate", 2);

				VehicleDamage.myScript.VehicleBlast();
				SlideCameraNew.myScript.Is_Follow = false;
					
			}
			else
			{
					// On the final round, the collected stars become the star count, and LC_Cal
					// settles the result after 1 second.
					SetGameState (2);

					VehicleDamage.myScript.VehicleBlast();
					SlideCameraNew.myScript.Is_Follow = false;
					print("Show Collected Stars Here : " + LevelInfo.myScript.CollectedStars);
					LevelManager.myScript.CurrentStarCount = LevelInfo.myScript.CollectedStars;
					myScript.Invoke("LC_Cal",1);
			}
		}
		else
		{
				// Other level types fail at once, and the crash panel opens after 2 seconds.
				SetGameState (3);

					VehicleDamage.myScript.VehicleBlast();
					SlideCameraNew.myScript.Is_Follow = false;
					Tween_Crash.myScript.Invoke ("Tween_IN", 2);
		}

		SetCoinsText ();
	}

	/// <summary>
	/// Respawns the same vehicle, then resets health, the bar and the rounds label.
	/// </summary>
	public void ReInstantiate()
	{
		Check_Vehicle (Selected_VehicleNo);
		Health = 100;
		Text_Health.text = "" + Health + "%";
		ValueTo.SetValueTo(HealthBar_Green.gameObject, (Health/100.0f), 0.5f, 0.0f, iTween.EaseType.linear);
		PlayAreaManager.myScript.Panel_Rounds.transform.GetChild(0).GetComponent<Text>().text = "" + LevelInfo.myScript.RoundsCount +   " of "+3;
	}

	public void BtnAct_Retry()
	{
		Time.timeScale = 1;
		// Reloads the current scene through the Loading scene.
		LoadingManager.SceneName = Application.loadedLevelName;
		Application.LoadLevel("Loading");
	}	

	public void BtnAct_RetryLF()
	{
		Time.timeScale=1;
		
		MyGamePrefs.CameFrom = "LF";
		
		LoadingManager.SceneName = "Menu";
		Application.LoadLevel("Loading");
	}

		public void AddCoins(int CoinsToAdd)
		{
				int Cash = PlayerPrefs.GetInt (MyGamePrefs.TotalCash);
				int NewCash = Cash + CoinsToAdd;
			
				PlayerPrefs.SetInt (MyGamePrefs.TotalCash, NewCash);
				SetCoinsText ();

				// Kept so DoubleVideoReward can repeat this award.
				LastAwardCoins = CoinsToAdd;
		}

	public void BtnAct_Home()
	{
		Time.timeScale =1;
		LoadingManager.SceneName = "Menu";
		Application.LoadLevel("Loading");
	}

		public void CheckStarLC (int _starCount)
		{
				// The star count is stored even after the level has ended, but Call_LC runs only
				// if the state is not yet AtLC or AtLF.
				LevelManager.myScript.CurrentStarCount = _starCount;

				if(myScript.GameState != GameStates.AtLC  && myScript.GameState != GameStates.AtLF)
				{
						Call_LC();
				}
		}

		public void DoubleVideoReward()
		{
				// Calling AddCoins again sets LastAwardCoins to the same amount, so each call pays
				// the award once more.
				AddCoins(LastAwardCoins);

				if(Tween_LC.myScript != null)
				{
						Tween_LC.myScript.Btn_Video2X.gameObject.SetActive(false);
				}

				if(MyAdsManager.myScript != null)
				{
						MyAdsManager.myScript.ShowToastMsg("Double Reward of " + LastAwardCoins + " Coins are Added Succesfully!");
				}
		}

		public void ApplyDamage(float _value)
		{
				// Damage is rounded with Mathf.Round, which sends .5 to the even neighbour. For
				// example, health 10 and damage 12.5 give 10 - 12 = -2, which triggers the blast,
				// and health is then clamped to 0.
				if(Health>0 && (GameState!=GameStates.AtLF) && (GameState!=GameStates.AtLC) )
				{
						Health -= (int)Mathf.Round(_value);
						Text_Health.text = "" + Health + "%";
						ValueTo.SetValueTo(HealthBar_Green.gameObject, (Health/100.0f), 0.5f, 0.0f, iTween.EaseType.linear);

						if(Health <= 0 )
						{
								// Runs before the clamp below. A respawn invoked by Call_LFBlast
								// sets Health back to 100 two seconds later.
								myScript.Call_LFBlast();
								Health = 0;
								Text_Health.text = "" + Health + "%";
						}
				}else
				{
						// Any call after the level ends, or once health is already at 0, forces
						// the bar and the text to 0.
						ValueTo.SetValueTo(HealthBar_Green.gameObject, 0.0f, 0.5f, 0.0f, iTween.EaseType.linear);
						Health = 0;
						Text_Health.text = "" + Health + "%";
				}
				

		}
}
