/*
 * Runs a knife-tapping rhythm mini-game. Update tilts the board to 75 degrees and opens the bet
 * panel. A PlaceBet method charges the stake, sets speed and difficulty, and starts play three
 * seconds later. Each beat checks whether SuccessTap was called since the previous beat: a miss
 * calls Failed; a tap moves the knife to the next of ten positions, shows a new button and speeds
 * up the beats. The first beat needs no tap, and 30 taps after it win the stake's reward.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FingersMinigame : MonoBehaviour
{
	/// <summary>
	/// Index into hitPositions, cycling from 0 to 9, so hitPositions needs at least ten entries.
	/// </summary>
	private int step = 1;
	private int difficulty;
	/// <summary>
	/// Beats left before a win; the clock shows it as a share of 30.
	/// </summary>
	private float totalsteps = 30;
	/// <summary>
	/// Falls by 2 per second; each time it drops below 1 a beat runs and it resets to 3 -
	/// timerSpeed.
	/// </summary>
	private float hitTimer;
	private float timerSpeed;
	/// <summary>
	/// Phase: 0 while the board tilts, 1 while betting, 2 during play.
	/// </summary>
	private int started;
	/// <summary>
	/// Once true, hitTimer stops falling, so no more beats run after a win or a failure.
	/// </summary>
	private bool finished;
	/// <summary>
	/// 0 means no tap yet this beat, 1 means tapped, 2 means failed; it starts at 1 so the first
	/// beat passes.
	/// </summary>
	private int succesTap = 1;
	public GameObject knifeObj;
	public Vector3[] hitPositions;
	public GameObject[] buttons;
	public GameObject bloodPrtcl;
	public GameObject noMoney;
	public UnityEngine.UI.Image clockUi;
	public UnityEngine.UI.Text moneyUi;
	public UnityEngine.UI.Text rewardTxt;
	public GameObject panelMain;
	public GameObject panelBet;
	public GameObject panelFail;
	public GameObject panelWin;
	public GameObject readyText;
	public void Update()
	{
		if(transform.rotation.eulerAngles.x >= 75)
		{
			if(started == 0)
			{
				started = 1;
				moneyUi.enabled = true; moneyUi.text = "$" + GameInit.Money;
				panelBet.SetActive(true);
			}
		}
		else
		{
			// Tilts by 20 degrees per second until x reaches 75.
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x + 20 * Time.deltaTime , transform.rotation.eulerAngles.y , transform.rotation.eulerAngles.z);
		}
		if(started == 2)
		{
			clockUi.fillAmount = totalsteps / 30;
			// Each button shrinks by 2 per second, from the 1.9 set in EnableButtons down to 1.5,
			// which takes about 0.2 seconds.
			if(!(buttons[0].transform.localScale.x <= 1.5f))
			{
				buttons[0].transform.localScale = new Vector3(buttons[0].transform.localScale.x - 2 * Time.deltaTime , buttons[0].transform.localScale.y - 2 * Time.deltaTime , buttons[0].transform.localScale.z - 2 * Time.deltaTime);
			}
			if(!(buttons[1].transform.localScale.x <= 1.5f))
			{
				buttons[1].transform.localScale = new Vector3(buttons[1].transform.localScale.x - 2 * Time.deltaTime , buttons[1].transform.localScale.y - 2 * Time.deltaTime , buttons[1].transform.localScale.z - 2 * Time.deltaTime);
			}
			if(!(buttons[2].transform.localScale.x <= 1.5f))
			{
				buttons[2].transform.localScale = new Vector3(buttons[2].transform.localScale.x - 2 * Time.deltaTime , buttons[2].transform.localScale.y - 2 * Time.deltaTime , buttons[2].transform.localScale.z - 2 * Time.deltaTime);
			}
			if(!(buttons[3].transform.localScale.x <= 1.5f))
			{
				buttons[3].transform.localScale = new Vector3(buttons[3].transform.localScale.x - 2 * Time.deltaTime , buttons[3].transform.localScale.y - 2 * Time.deltaTime , buttons[3].transform.localScale.z - 2 * Time.deltaTime);
			}
			if(!(buttons[4].transform.localScale.x <= 1.5f))
			{
				buttons[4].transform.localScale = new Vector3(buttons[4].transform.localScale.x - 2 * Time.deltaTime , buttons[4].transform.localScale.y - 2 * Time.deltaTime , buttons[4].transform.localScale.z - 2 * Time.deltaTime);
			}
			if(!(buttons[5].transform.localScale.x <= 1.5f))
			{
				buttons[5].transform.localScale = new Vector3(buttons[5].transform.localScale.x - 2 * Time.deltaTime , buttons[5].transform.localScale.y - 2 * Time.deltaTime , buttons[5].transform.localScale.z - 2 * Time.deltaTime);
			}
			if(!finished)
			{
				hitTimer -= 2 * Time.deltaTime;
			}
			if(!(hitTimer >= 1))
			{
				// Time between beats is (3 - timerSpeed - 1) / 2 seconds: 1 second at timerSpeed
				// 0, 0.6 at 0.8, and about 0.5 near 1.
				hitTimer = 3 - timerSpeed;
				if(succesTap == 0)
				{
					succesTap = 2;
					finished = true;
					Debug.Log("FAILED!");
					Failed();
				}
				else if(succesTap == 1)
				{
					succesTap = 0;
					// Beats 1 to 30 count totalsteps down to 0; the next successful beat wins.
					if(!(totalsteps <= 0))
					{
						totalsteps -= 1;
					}
					else
					{
						finished = true;
						if(difficulty == 0)
						{
							GameInit.Money += 60;
							SaveLoadScript.plmney = GameInit.Money;
							rewardTxt.text = "Reward: $40";
						}
						if(difficulty == 1)
						{
							GameInit.Money += 150;
							SaveLoadScript.plmney = GameInit.Money;
							rewardTxt.text = "Reward: $100";
						}
						if(difficulty == 2)
						{
							GameInit.Money += 450;
							SaveLoadScript.plmney = GameInit.Money;
							rewardTxt.text = "Reward: $300";
						}
						panelWin.SetActive(true);
					}
					// Rises by 0.02 per beat while below 1, e.g. from 0.8 it takes ten beats.
					if(!(timerSpeed >= 1))
					{
						timerSpeed += 0.02f;
					}
					if(step < 9)
					{
						step++;
					}
					else
					{
						step = 0;
					}
					GetComponent<AudioSource>().Play();
					// The knife jumps to the new position, then falls by 8 per second (below)
					// until y is -4.78.
					knifeObj.transform.position = hitPositions[step];
					EnableButtons();
				}
				else
				{
					succesTap = 2;
					finished = true;
					Debug.Log("FAILED!");
					Failed();
				}
			}
			if(!(knifeObj.transform.position.y <= -4.78f))
			{
				knifeObj.transform.position = new Vector3(knifeObj.transform.position.x , knifeObj.transform.position.y - 8 * Time.deltaTime , knifeObj.transform.position.z);
			}
		}
	}
	/// <summary>
	/// Moves to the next position, places the knife slightly off it, spawns blood there, hides all
	/// six buttons and replaces the main panel with the fail panel.
	/// </summary>
	public void Failed()
	{
		if(step < 9)
		{
			step++;
		}
		else
		{
			step = 0;
		}
		knifeObj.transform.position = hitPositions[step];
		knifeObj.transform.position = new Vector3(knifeObj.transform.position.x - 0.03f , knifeObj.transform.position.y , knifeObj.transform.position.z + 0.04f);
		Instantiate(bloodPrtcl , hitPositions[step] , Quaternion.identity);
		buttons[0].gameObject.SetActive(false);
		buttons[1].gameObject.SetActive(false);
		buttons[2].gameObject.SetActive(false);
		buttons[3].gameObject.SetActive(false);
		buttons[4].gameObject.SetActive(false);
		buttons[5].gameObject.SetActive(false);
		panelMain.SetActive(false);
		panelFail.SetActive(true);
	}
	public void EnableButtons()
	{
		var currentStep = step;
		// Odd steps all use buttons[0]; steps 0, 2, 4, 6 and 8 use buttons[1] to buttons[5] in
		// that order.
		if(currentStep == 1 || currentStep == 3 || currentStep == 5 || currentStep == 7 || currentStep == 9)
		{
			buttons[0].gameObject.SetActive(true);
			buttons[0].transform.localScale = new Vector3(1.9f , 1.9f , 1.9f);
		}
		else if(currentStep == 0)
		{
			buttons[1].gameObject.SetActive(true);
			buttons[1].transform.localScale = new Vector3(1.9f , 1.9f , 1.9f);
		}
		else if(currentStep == 2)
		{
			buttons[2].gameObject.SetActive(true);
			buttons[2].transform.localScale = new Vector3(1.9f , 1.9f , 1.9f);
		}
		else if(currentStep == 4)
		{
			buttons[3].gameObject.SetActive(true);
			buttons[3].transform.localScale = new Vector3(1.9f , 1.9f , 1.9f);
		}
		else if(currentStep == 6)
		{
			buttons[4].gameObject.SetActive(true);
			buttons[4].transform.localScale = new Vector3(1.9f , 1.9f , 1.9f);
		}
		else if(currentStep == 8)
		{
			buttons[5].gameObject.SetActive(true);
			buttons[5].transform.localScale = new Vector3(1.9f , 1.9f , 1.9f);
		}
	}
	public void SuccessTap()
	{
		// Only 0 turns into 1, so extra taps in the same beat, or taps after a failure, change
		// nothing.
		if(succesTap == 0)
		{
			succesTap = 1;
		}
	}
	public void PlaceBetA()
	{
		noMoney.SetActive(false);
		// Stakes are 20, 50 and 150, with timerSpeed 0, 0.4 and 0.8 and difficulty 0, 1 and 2 for
		// A, B and C; each copies the new balance to SaveLoadScript.plmney.
		if(GameInit.Money >= 20)
		{
			GameInit.Money -= 20;
			SaveLoadScript.plmney = GameInit.Money;
			timerSpeed = 0;
			difficulty = 0;
			moneyUi.text = " ";
			panelBet.SetActive(false);
			readyText.SetActive(true);
			StartCoroutine_Auto(StartDelay());
		}
		else
		{
			// Without enough money, the notice shows for two seconds and the bet panel stays open.
			noMoney.SetActive(true);
			StartCoroutine_Auto(hidenomoney());
		}
	}
	public void PlaceBetB()
	{
		noMoney.SetActive(false);
		if(GameInit.Money >= 50)
		{
			GameInit.Money -= 50;
			SaveLoadScript.plmney = GameInit.Money;
			timerSpeed = 0.4f;
			difficulty = 1;
			moneyUi.text = " ";
			panelBet.SetActive(false);
			readyText.SetActive(true);
			StartCoroutine_Auto(StartDelay());
		}
		else
		{
			noMoney.SetActive(true);
			StartCoroutine_Auto(hidenomoney());
		}
	}
	public void PlaceBetC()
	{
		noMoney.SetActive(false);
		if(GameInit.Money >= 150)
		{
			GameInit.Money -= 150;
			SaveLoadScript.plmney = GameInit.Money;
			timerSpeed = 0.8f;
			difficulty = 2;
			moneyUi.text = " ";
			panelBet.SetActive(false);
			readyText.SetActive(true);
			StartCoroutine_Auto(StartDelay());
		}
		else
		{
			noMoney.SetActive(true);
			StartCoroutine_Auto(hidenomoney());
		}
	}
	public IEnumerator hidenomoney()
	{
		yield return new WaitForSeconds(2);
		noMoney.SetActive(false);
	}
	public IEnumerator StartDelay()
	{
		noMoney.SetActive(false);
		yield return new WaitForSeconds(3);
		// Play starts only from the betting phase, so it begins once.
		if(started == 1)
		{
			started = 2;
			readyText.SetActive(false);
			panelMain.SetActive(true);
		}
	}
	public void Retry()
	{
		// Reloads the current scene, which resets all state of the mini-game.
		Application.LoadLevel(Application.loadedLevel);
	}
	public void QuitMinigame()
	{
		Application.LoadLevel("LoadingScene");
	}
}
