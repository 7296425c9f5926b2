/*
 * Runs a race countdown display: when enabled it waits three seconds, copies RaceStart.RaceTime,
 * then ticks once a second, writing the remaining whole seconds back to RaceStart.RaceTime and
 * refreshing a checkpoint label and a fill bar.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DrawTime : MonoBehaviour
{
	public float gametime;
	private GameObject shadtxt;
	public UnityEngine.UI.Text timeText;
	public UnityEngine.UI.Image timerBar;
	private int startTimer;
	private int totalChecks;
	public void OnEnable()
	{
		timeText.text = " ";
		RaceStart.refresh = true;
		StartCoroutine_Auto(StartCount());
	}
	public void UpdateTimerGui()
	{
		timeText.text = "Checkpoints: " + RaceStart.WpntsNum;
		if(!GameInit.RaceStarted)
		{
			gameObject.SetActive(false); 
		}
		// Fill is the share of the starting time left, e.g. 45 of 60 seconds gives 0.75.
		timerBar.fillAmount = gametime / startTimer;
		// Deactivating the object also stops its coroutines, so the countdown ends once less than
		// one second remains.
		if(!(gametime >= 1))
		{
			gameObject.SetActive(false); 
		}
	}
	private IEnumerator CheckTime()
	{
		while(gametime > 0)
		{
			UpdateTimerGui();
			yield return new WaitForSeconds(1);
			gametime -= 1;
			RaceStart.RaceTime = (int)gametime;
		}
		UpdateTimerGui();
	}
	public IEnumerator StartCount()
	{
		yield return new WaitForSeconds(3);
		gametime = RaceStart.RaceTime;
		startTimer = (int)gametime;
		totalChecks = RaceStart.WpntsNum;
		StartCoroutine_Auto(CheckTime());
	}
}
