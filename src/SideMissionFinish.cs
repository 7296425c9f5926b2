/*
 * Ends a side mission when the player enters on foot: it locks controls, fades the screen, plays a
 * sound and moves the player to DoorLocation, then after 1 s unlocks controls, turns the player to
 * the door's heading and sets TrainManager.missionSuccess.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class SideMissionFinish : MonoBehaviour
{
public GameObject DoorLocation;
public GameObject fadeScreen;
public GameObject interiorObj;
private GameObject player;
public virtual IEnumerator OnTriggerEnter(Collider otherObj)
{
// lockCtrls stays true through the one-second wait, which keeps another entry from running this
// again.
if (otherObj.tag== "Player" && !CamSrc.PlinCar && !CamSrc.lockCtrls)
{
player = otherObj.gameObject;
CamSrc.lockCtrls= true;
UnityEngine.Object.Instantiate(fadeScreen, new Vector3(0,0,0),Quaternion.identity);
GetComponent<AudioSource>().Play();
otherObj.transform.position= DoorLocation.transform.position;
GameInit.ShowMsgB = false;
yield return new WaitForSeconds(1);
CamSrc.lockCtrls= false;
float doorAngle= DoorLocation.transform.rotation.eulerAngles.y;
Quaternion rotation= player.transform.rotation;
Vector3 angles= rotation.eulerAngles;
// Only the yaw is replaced; pitch and roll keep their values.
angles.y= doorAngle;
rotation.eulerAngles= angles;
player.transform.rotation= rotation;
TrainManager.missionSuccess= true;
}
}
}
