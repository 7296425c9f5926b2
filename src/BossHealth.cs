/*
 * Shows the boss health bar only while a mission is running and GameInit.BossHealthbar is above
 * zero. While the bar is shown, its width is recomputed every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BossHealth : MonoBehaviour
{
    GameObject hlthbgtex;

	public void Start ()
	{
		// If there is no child named healthback, reading gameObject here throws.
		hlthbgtex = transform.Find("healthback").gameObject;
		HealthUpdate();
	}

	public void LateUpdate ()
	{
		if (GameInit.BossHealthbar > 0 && GameInit.MissionStarted)
		{
			HealthUpdate();
			hlthbgtex.GetComponent<GUITexture>().enabled = true;
			GetComponent<GUITexture>().enabled = true;
		}
		else
		{
			hlthbgtex.GetComponent<GUITexture>().enabled = false;
			GetComponent<GUITexture>().enabled = false;
		}
	}

	public void HealthUpdate ()
	{
		// Small screens get a half-size bar. For example, health 80 gives width 80 and height 6,
		// against width 160 and height 13 on wider screens.
		if (Screen.width < 500)
		{
			GetComponent<GUITexture>().pixelInset = new Rect(-50, -30, GameInit.BossHealthbar, 6);
		}
		if (Screen.width >= 500)
		{
			GetComponent<GUITexture>().pixelInset = new Rect(-100, -60, GameInit.BossHealthbar * 2, 13);
		}
	}
}
