/*
 * Shows the average frame rate in a GUIText every updateInterval seconds. It turns itself off if
 * there is no GUIText.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FramesPerSecond : MonoBehaviour
{
    public float updateInterval;
    float accum;
    int frames;
    float timeleft;

	public FramesPerSecond ()
	{
		updateInterval = 0.5f;
	}

	public void Start ()
	{
		if (!GetComponent<GUIText>())
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
		}
		else
		{
			timeleft = updateInterval;
		}
	}

	public void Update ()
	{
		timeleft -= Time.deltaTime;
		// Adds up per-frame rates scaled by timeScale. For example, frames of 0.02 s at scale 1
		// add 50 each, so the average is 50.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (timeleft <= 0)
		{
			GetComponent<GUIText>().text = "" + (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
