/*
 * Runs the Vs1 ghost. SetGhost activates the ghost that matches the selected vehicle, hands its
 * first child and the player's vehicle to the current level's LevelsAI, then plays back or records
 * as LevelManager1Vs1 asks. Both methods index with 1-based numbers from GameManager and
 * LevelManager.
 */
using UnityEngine;

public class GhostManager : MonoBehaviour 
{
		public static GhostManager myScript;

		public GameObject[] GhostObjs;
		[HideInInspector]
		public GameObject CurrentGhost;
		[HideInInspector]
		public GameObject CurrentPlayer;
		/// <summary>
		/// LC_Cal reads this flag: true turns a finish into a level fail.
		/// </summary>
		public bool Is_Reached;

		void Awake () 
		{
				myScript = this;
		}

		public void SetGhost()
		{
				GhostObjs[GameManager.myScript.Selected_VehicleNo-1].gameObject.SetActive(true);

				LevelManager1Vs1.myScript.Levels[LevelManager.myScript.SelectedLevel-1].GetComponent<LevelsAI>().GhostObj = GhostObjs[GameManager.myScript.Selected_VehicleNo-1].gameObject.transform.GetChild(0).gameObject;
				LevelManager1Vs1.myScript.Levels[LevelManager.myScript.SelectedLevel-1].GetComponent<LevelsAI>().MyPlayer = GameManager.myScript.MyPlayer;

				if(LevelManager1Vs1.myScript.Is_NeedToRecord == false)
				{
						LevelManager1Vs1.myScript.Levels[LevelManager.myScript.SelectedLevel-1].GetComponent<LevelsAI>().PlayBackGhost();
				}else
				{
						LevelManager1Vs1.myScript.Levels[LevelManager.myScript.SelectedLevel-1].GetComponent<LevelsAI>().RecordGhost();
				}

				print("Ghost Assigned");
		}

		public void StopGhost()
		{
				// Only clears the play flag; the ghost object stays active.
				LevelManager1Vs1.myScript.Levels[LevelManager.myScript.SelectedLevel-1].GetComponent<LevelsAI>().play = false;
		}
}
