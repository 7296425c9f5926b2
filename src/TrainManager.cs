/*
 * Runs a train mission from a trigger. Entering it when no other mission, race, car ride, wanted
 * level or message is active pauses time and shows an accept prompt, and checkyesno then reads
 * GameInit.decide. Accepting saves a return position, moves the player to DoorLocation, spawns the
 * enemy spawner and a fade, and sets missionStarted four seconds later. LateUpdate then hides the
 * exit door while enemies remain and pays the reward once per mission.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrainManager : MonoBehaviour{
	public GameObject exitDoor;
	public GameObject DoorLocation;
	
	[System.NonSerialized]
	public static bool missionSuccess;
	
	public GameObject enemySpawner;
	public Vector3 enemySpawnerPos;
	
	public int tmpreward = 500;
	public GameObject fadeScreen;
	
	public GameObject RewardPref;
	
	[System.NonSerialized]
	public static bool missionStarted;
	
	private bool entered = false;
	private GameObject player;	
	
	public GameObject tmpflag;
	void Start(){		
		// Statics outlive this instance, so both flags are cleared when the scene starts.
		missionStarted = false;
		missionSuccess = false;
	}
	
	void LateUpdate(){
	
		// Copies only the camera's yaw onto the flag, keeping its pitch and roll.
		Quaternion flagRotation = tmpflag.transform.rotation;
		Vector3 flagEuler = flagRotation.eulerAngles;
		flagEuler.y = Camera.main.transform.rotation.eulerAngles.y;
		flagRotation.eulerAngles = flagEuler;
		tmpflag.transform.rotation = flagRotation;

		if(missionStarted){
		
			if(GameInit.spawnedEnemies < 1){
				exitDoor.SetActive(true);
				// The reward pays only after some other script sets missionSuccess true.
				if(missionSuccess){
					GameInit.Money+=tmpreward;
					WantedStart.tmprewardc = tmpreward;
					Instantiate(RewardPref,new Vector3(0.5f, 0.7f, 500), Quaternion.identity);
					// Clearing both flags stops the payout repeating on later frames.
					missionStarted = false;
					missionSuccess = false;
				}	
			}
			else{
				exitDoor.SetActive(false);
			}
		}

	}
	
	void OnTriggerEnter(Collider otherObj) {
		if(otherObj.tag == "Player" && !CamSrc.PlinCar && !entered && !GameInit.MissionStarted && !GameInit.RaceStarted
			&& GameInit.Wanted == 0 && !missionStarted && !GameInit.ShowMsg && GameInit.decide == 0){		
			player = otherObj.gameObject;
			entered = true;
			GetComponent<Collider>().enabled = false;
			// WaitForSeconds uses scaled time, so with timeScale at 0 these delays only count down
			// once time resumes.
			StartCoroutine(cansaveDelay());
			StartCoroutine(checkyesno());
			Time.timeScale = 0;
			GameInit.ShowMsg = true;
			GameInit.MsgTxt = "TRAIN ROBBERY\n\nDefeat all the enemies\non the train\n\n Reward: $500\n\nAccept this mission?";

		}
		
		
		// Shown instead of the prompt when a wanted level blocks the mission.
		if(otherObj.tag == "Player" && !CamSrc.PlinCar && !entered && !GameInit.MissionStarted
			 && GameInit.Wanted > 0){		
			GameInit.MsgTxtB = "Lose your Wanted level\nto interact";
			GameInit.ShowMsgB = true;
		}
	}
	
	
	IEnumerator cansaveDelay() {
		yield return new WaitForSeconds(3);
		GetComponent<Collider>().enabled = true;
			entered = false;
	}
	
	
	IEnumerator checkyesno() {
		yield return new WaitForSeconds(0.2f);
	
		if(GameInit.decide == 1){
			// Stores a return point 10 units along x from where the player stood.
			SaveLoadScript.playrposx = player.transform.position.x + 10;
			SaveLoadScript.playrposy = player.transform.position.y;
			SaveLoadScript.playrposz = player.transform.position.z;
			SaveLoadScript.playrot = player.transform.rotation.eulerAngles.y;
			player.transform.position = DoorLocation.transform.position;
			float doorYaw = DoorLocation.transform.rotation.eulerAngles.y;
			Quaternion playerRotation = player.transform.rotation;
			Vector3 playerEuler = playerRotation.eulerAngles;
			playerEuler.y = doorYaw;
			playerRotation.eulerAngles = playerEuler;
			player.transform.rotation = playerRotation;
			Instantiate(enemySpawner,enemySpawnerPos,Quaternion.identity);	
			exitDoor.SetActive(false);	
			CamSrc.lockCtrls = true;
			Instantiate(fadeScreen,new Vector3(0,0,0),Quaternion.identity);
				// Resetting decide lets the entry check, which needs decide 0, pass again.
				GameInit.decide = 0;
				GameInit.MsgTxtB = "Defeat all the <color=red>enemies</color>\non the train";
				GameInit.ShowMsgB = true;
				
			StartCoroutine(delayMissionStart());
		}
		
		if(GameInit.decide == 2){
			GameInit.decide = 0;
		}
	}
	
	IEnumerator delayMissionStart() {
		yield return new WaitForSeconds(4);
		missionStarted = true;
	}
	
}
