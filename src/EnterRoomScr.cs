/*
 * A door trigger that moves the player to DoorLocation, sets GameInit's house and saloon flags,
 * plays a fade and a sound, and locks controls for one second before turning the player to
 * DoorLocation's yaw. At start, a safehouse door hides itself if its SaveLoadScript flag is zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnterRoomScr : MonoBehaviour
{
	public GameObject DoorLocation;
	public GameObject fadeScreen;
	public bool isExit;
	public bool isSafehouse;
	public bool isSaloon;
	public int safehouseID;
	public GameObject interiorObj;
	private GameObject player;
	public void Start()
	{
		if(isSafehouse)
		{
			// Only IDs 1 to 3 are checked; any other ID leaves the door active.
			var houseId = safehouseID;
			if(houseId == 1)
			{
				if(SaveLoadScript.shousea == 0)
				{
					gameObject.SetActive(false); 
				}
			}
			else if(houseId == 2)
			{
				if(SaveLoadScript.shouseb == 0)
				{
					gameObject.SetActive(false); 
				}
			}
			else if(houseId == 3)
			{
				if(SaveLoadScript.shousec == 0)
				{
					gameObject.SetActive(false); 
				}
			}
		}
	}
	public IEnumerator OnTriggerEnter(Collider otherObj)
	{
		// The lockCtrls check stops a second door from firing while a transition is still running,
		// for example when the player lands inside another door's trigger.
		if(otherObj.tag == "Player" && !CamSrc.PlinCar && !CamSrc.lockCtrls)
		{
			player = otherObj.gameObject;
			if(isExit)
			{
				GameInit.inHouse = false;
				GameInit.inSaloon = false;
			}
			else
			{
				GameInit.inHouse = true;
				if(isSaloon)
				{
					GameInit.inSaloon = true;
				}
				GameInit.selgun = 0;
			}
			CamSrc.lockCtrls = true;
			Instantiate(fadeScreen , new Vector3(0,0,0) , Quaternion.identity);
			GetComponent<AudioSource>().Play();
			otherObj.transform.position = DoorLocation.transform.position;
			GameInit.ShowMsgB = false;
			yield return new WaitForSeconds(1);
			CamSrc.lockCtrls = false;
			// Keeps the player's pitch and roll and takes only the yaw from DoorLocation.
			player.transform.rotation = Quaternion.Euler(player.transform.rotation.eulerAngles.x , DoorLocation.transform.rotation.eulerAngles.y , player.transform.rotation.eulerAngles.z);
		}
	}
	public IEnumerator FixPlayerRot()
	{
		yield return new WaitForSeconds(2.4f);
		player.transform.rotation = Quaternion.Euler(player.transform.rotation.eulerAngles.x , DoorLocation.transform.rotation.eulerAngles.y + 180 , player.transform.rotation.eulerAngles.z);
		Debug.Log("got here!");
	}
}
