/*
 * Chooses the background track each frame by priority: mission, race, train mission, saloon, else
 * main. The clip is changed and restarted only when it differs, so a track already playing keeps
 * going.
 */
using UnityEngine;

public class MusicManager:MonoBehaviour{
public AudioClip bmgMain;
public AudioClip bmgSaloon;
public AudioClip bmgMission;
public AudioClip bmgRace;
public AudioSource myAudio;



	void Start () {
		// With music off the component disables itself, so LateUpdate never runs and no track is
		// chosen.
		if(SaveLoadScript.musicenable==0){enabled = false;}
	}	
	
	void LateUpdate () {
		
		
		//Mis
		if(GameInit.MissionStarted)
		{
			if (myAudio.clip!=bmgMission)
			{
			myAudio.clip=bmgMission;
			myAudio.Play();
			}
			
		}
		//Race
		else if(GameInit.RaceStarted)
		{
			if (myAudio.clip!=bmgRace)
			{
			myAudio.clip=bmgRace;
			myAudio.Play();
			}
		}
		//train mis.
		else if(TrainManager.missionStarted)
		{
			if (myAudio.clip!=bmgMission)
			{
			myAudio.clip=bmgMission;
			myAudio.Play();
			}
		}
		//Saloon
		else if(GameInit.inSaloon)
		{
			if (myAudio.clip!=bmgSaloon)
			{
			myAudio.clip=bmgSaloon;
			myAudio.Play();
			}
		}
		//main
		else
		{
			if (myAudio.clip!=bmgMain)
			{
			myAudio.clip=bmgMain;
			myAudio.Play();
			}
		}
		
	}	
}
