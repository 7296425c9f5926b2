/*
 * Runs a scripted quick-draw duel as a state machine in the static moveNum, which BattleTarg and
 * BossBattleScr also read and write. State 0 waits, 1 shows the first prompt, 2 follows a downward
 * swipe or the down key, and 3 follows an upward swipe or the up key, spawning the target and
 * drawing the gun. State 5 is a win, 6 a loss, and 7 a loss already handled. Start resets the
 * state, pauses time for mission 1's tutorial and forces a loss after 12 seconds. Update zooms the
 * camera, runs the prompt timer and reads key and touch input.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BattleControl : MonoBehaviour
{
	public GameObject targpref;
	public GameObject helpa;
	public GameObject helpb;
	public GameObject gunBelt;
	public GameObject gunHand;
	public GameObject failedUI;
	public GameObject player;
	public GameObject deadPlayer;
	public GameObject bloodPrtcl;
	public Animation animationPlayer;
	public Animation animationBoss;
	public Camera cameraMn;
	public GameObject tutorialObj;
	private Vector3 fingerPos;
	public static int moveNum;
	/// <summary>
	/// Counts down from 30 at 4 per second, so the first prompt appears after (30 - 1) / 4 = 7.25
	/// seconds.
	/// </summary>
	private float btimer;
	
	public virtual IEnumerator Start()
	{
		btimer = 30;
		moveNum = 0;
		SaveLoadScript.plmney = GameInit.Money;
		animationPlayer["battle1"].wrapMode = WrapMode.Loop;
		animationPlayer["battle2"].wrapMode = WrapMode.Once;
		animationPlayer["battle3"].wrapMode = WrapMode.Once;
		animationPlayer["battle4"].wrapMode = WrapMode.Once;
		animationPlayer["battle1"].speed = 0.3f;
		animationPlayer["battle2"].speed = 0.7f;
		animationPlayer["battle3"].speed = 0.5f;
		animationPlayer["battle4"].speed = 0.5f;
		if (SaveLoadScript.actmission == 1)
		{
			tutorialObj.SetActive(true);
			// A timeScale of 0 stops both the scaled wait below and the btimer countdown until
			// Unpause sets it back to 1.
			Time.timeScale = 0;
		}
		// Any state below 4, including a drawn gun at 3, becomes 6 here, so the target must be hit
		// within these 12 scaled seconds.
		yield return new WaitForSeconds(12);
		if (moveNum < 4)
		{
			moveNum = 6;
		}
	}
	
	public virtual void Update()
	{
		// The field of view narrows by 8 degrees per second until it is 50 or less.
		if (cameraMn.fieldOfView > 50)
		{
			cameraMn.fieldOfView = cameraMn.fieldOfView - (8 * Time.deltaTime);
		}
		btimer -= 4 * Time.deltaTime;
		if (btimer < 1)
		{
			if (moveNum == 0)
			{
				moveNum = 1;
				Object.Instantiate(helpa, new Vector3(0.7f, 0.5f, 500), Quaternion.identity);
				GetComponent<AudioSource>().Play();
			}
		}
		// The keys mirror the swipe steps below, and each key only advances from the state just
		// before it.
		if (Input.GetKeyDown("down"))
		{
			if (moveNum == 1)
			{
				moveNum = 2;
				Object.Instantiate(helpb, new Vector3(0.7f, 0.5f, 500), Quaternion.identity);
				animationPlayer.Play("battle2");
			}
		}
		if (Input.GetKeyDown("up"))
		{
			if (moveNum == 2)
			{
				moveNum = 3;
				Object.Instantiate(targpref, new Vector3(0.52f, -0.2f, 50), Quaternion.identity);
				GetComponent<GUITexture>().enabled = false;
				animationPlayer.Play("battle3");
				gunBelt.gameObject.SetActive(false);
				gunHand.gameObject.SetActive(true);
			}
		}
		// Moving to 7 at once makes this block run only one time: corpse, blood, failure UI and
		// reload are not repeated, and the player object is then destroyed.
		if (moveNum == 6)
		{
			moveNum = 7;
			animationBoss.Play("battle3");
			Object.Instantiate(deadPlayer, new Vector3(player.transform.position.x, player.transform.position.y - 0.8f, player.transform.position.z), Quaternion.identity);
			Object.Instantiate(bloodPrtcl, player.transform.position, Quaternion.identity);
			failedUI.SetActive(true);
			StartCoroutine(chngroomfail());
			Object.Destroy(player.gameObject);
		}
		// Play is called again on every frame while the state stays 5.
		if (moveNum == 5)
		{
			animationPlayer.Play("battle4");
		}
		if (Input.touchCount > 0)
		{
			for (var i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				// fingerPos holds the y of the last touch that began or ended on this GUI texture;
				// a move below it counts as a swipe down, and a move above it as a swipe up.
				if ((touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)))
				{
					if (moveNum > 0)
					{
						fingerPos.y = touch.position.y;
					}
				}
				if ((touch.phase == TouchPhase.Moved && GetComponent<GUITexture>().HitTest(touch.position)))
				{
					if (moveNum == 1)
					{
						if (touch.position.y < fingerPos.y)
						{
							moveNum = 2;
							Object.Instantiate(helpb, new Vector3(0.7f, 0.5f, 500), Quaternion.identity);
							animationPlayer.Play("battle2");
						}
					}
					if (moveNum == 2)
					{
						if (touch.position.y > fingerPos.y)
						{
							moveNum = 3;
							Object.Instantiate(targpref, new Vector3(0.52f, -0.2f, 50), Quaternion.identity);
							GetComponent<GUITexture>().enabled = false;
							animationPlayer.Play("battle3");
							gunBelt.gameObject.SetActive(false);
							gunHand.gameObject.SetActive(true);
						}
					}
				}
				if ((touch.phase == TouchPhase.Ended && GetComponent<GUITexture>().HitTest(touch.position)))
				{
					fingerPos.y = touch.position.y;
				}
			}
		}
	}
	
	public virtual IEnumerator chngroomfail()
	{
		yield return new WaitForSeconds(5);
		Application.LoadLevel("MainMap");
	}
	
	public virtual void Unpause()
	{
		// Besides hiding the tutorial, restoring timeScale 1 lets btimer and the 12-second wait in
		// Start resume.
		tutorialObj.SetActive(false);
		Time.timeScale = 1;
	}
}
