/*
 * Moves a map camera with the main camera on X and Z while keeping its own height. It also turns
 * the player marker to the player's yaw and, in minimap mode, turns the map with the camera's yaw.
 */
using UnityEngine;

public class MinimapScr:MonoBehaviour{
private GameObject cammain;
private GameObject mplayer;

public bool isMinimap = true;
public GameObject playerPos;
	
	//It's important execute on start!
	void Start(){
		// Camera.main must exist by now, since LateUpdate reads cammain without a check.
		cammain=Camera.main.gameObject;
		mplayer=GameObject.FindGameObjectWithTag("Player");
	}

	
	/// <summary>
	/// LateUpdate runs after every Update, so the camera's position for this frame is already set.
	/// </summary>
	void LateUpdate () {	
	transform.position=new Vector3(cammain.transform.position.x,transform.position.y,transform.position.z);
	transform.position=new Vector3(transform.position.x,transform.position.y,cammain.transform.position.z);
	if (mplayer)//We need this check because in main menu there no player
        {
           	playerPos.transform.rotation=Quaternion.Euler(playerPos.transform.rotation.eulerAngles.x,mplayer.transform.rotation.eulerAngles.y,playerPos.transform.rotation.eulerAngles.z);
        }
	if (isMinimap)
	{
		transform.rotation=Quaternion.Euler(transform.rotation.eulerAngles.x,cammain.transform.eulerAngles.y,transform.rotation.eulerAngles.z);
	}

	}//LateUpdate

}//MinimapScr
