/*
 * Runs once, when the player enters the mission area after the mission has started. It shows the
 * boss health and reveals outLimits. For missions 1 and 2, it also queues a help message four
 * seconds later.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MissionAreaLimit : MonoBehaviour
{
    public GameObject outLimits;

	public void Start ()
	{
		outLimits.gameObject.SetActive(false);
	}

	public void OnTriggerEnter (Collider otherObj)
	{
		if (otherObj.tag == "Player" && GameInit.MissionStarted)
		{
			GameInit.showBossHealth = true;
			if (SaveLoadScript.actmission == 1)
			{
				StartCoroutine(ShowHelp());
			}
			if (SaveLoadScript.actmission == 2)
			{
				StartCoroutine(ShowHelpB());
			}
			// Turning the collider off stops later entries from firing this again.
			GetComponent<Collider>().enabled = false;
			outLimits.gameObject.SetActive(true);
		}
	}

	public IEnumerator ShowHelp ()
	{
		// The text is only stored in GameInit's message fields; nothing here draws it.
		yield return new WaitForSeconds(4);
		GameInit.MsgTxtB = "You can stand behind those\n<color=orange>crates</color> to auto hide and\nprotect yourself from bullets";
		GameInit.ShowMsgB = true;
	}

	public IEnumerator ShowHelpB ()
	{
		yield return new WaitForSeconds(4);
		GameInit.MsgTxtB = "You can tap on <color=red>enemies</color>\nto lock on them";
		GameInit.ShowMsgB = true;
	}
}
