/*
 * A trigger at the mini-game spot. When the player walks in on foot outside a mission, it pauses
 * time and asks a yes/no question. It then either saves the player's position and loads the
 * mini-game scene or clears the answer. During a mission it only shows a notice.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FingersGameEnter : MonoBehaviour
{
	private bool entered = false;
	public GameObject tmpflag;
	public void LateUpdate()
	{
		// Turns the flag to the camera's yaw only and keeps the flag's own pitch and roll.
		tmpflag.transform.rotation = Quaternion.Euler(tmpflag.transform.rotation.eulerAngles.x , Camera.main.transform.rotation.eulerAngles.y , tmpflag.transform.rotation.eulerAngles.z);
	}
	public void OnTriggerEnter(Collider otherObj)
	{
		if(otherObj.tag == "Player" && !CamSrc.PlinCar && !entered)
		{
			if(GameInit.MissionStarted == false)
			{
				if(!GameInit.ShowMsg && GameInit.decide == 0)
				{
					entered = true;
					GetComponent<Collider>().enabled = false;
					StartCoroutine_Auto(checkyesno());
					// WaitForSeconds uses scaled time, so with timeScale at 0, checkyesno and
					// cansaveDelay stay paused until the time scale is restored.
					Time.timeScale = 0;
					GameInit.ShowMsg = true;
					GameInit.MsgTxt = "\nPlay 5 Finger Fillet\nmini-game?";
				}
			}
			else
			{
				GameInit.MsgTxtB = "Can't access\nduring a mission";
				GameInit.ShowMsgB = true;
			}
		}
	}
	public void OnTriggerExit(Collider otherObj)
	{
		if(otherObj.tag == "Player")
		{
			if(entered)
			{
				entered = false;
			}
		}
	}
	public IEnumerator checkyesno()
	{
		StartCoroutine_Auto(cansaveDelay());
		yield return new WaitForSeconds(0.2f);
		// The answer is read only once: 1 loads the mini-game, 2 clears it, and 0 does neither.
		if(GameInit.decide == 1)
		{
			SaveLoadScript.playrposx = transform.position.x;
			SaveLoadScript.playrposy = transform.position.y;
			SaveLoadScript.playrposz = transform.position.z - 2;
			SaveLoadScript.playrot = transform.rotation.eulerAngles.y;
			GameInit.decide = 0;
			Application.LoadLevel("MinigameScene");
		}
		if(GameInit.decide == 2)
		{
			GameInit.decide = 0;
		}
	}
	public IEnumerator cansaveDelay()
	{
		yield return new WaitForSeconds(3);
		GetComponent<Collider>().enabled = true;
	}
}
