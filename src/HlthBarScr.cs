/*
 * Scales the health bar's inset to the screen height against a base of 640 pixels. It narrows the
 * bar when GameInit.Health drops.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HlthBarScr : MonoBehaviour
{
    private int OldHealth;
    private float ratio;
    private float screenHeight;

	public HlthBarScr ()
	{
		OldHealth = ((int)(GameInit.Health));
	}

	public void Start ()
	{
		screenHeight = Screen.height;
		ratio = screenHeight / 640;
		Rect inset = GetComponent<GUITexture>().pixelInset;
		inset.height = inset.height * ratio;
		inset.x = inset.x * ratio;
		inset.y = inset.y * ratio;
		// The width is twice the health above 14. Health 64 on a screen 1280 pixels high gives 2 ×
		// 50 × 2 = 200.
		inset.width = 2 * (GameInit.Health - 14) * ratio;
		GetComponent<GUITexture>().pixelInset = inset;
	}

	public void Update ()
	{
		// Only a drop redraws the bar. A rise keeps the old width until the next drop.
		if (OldHealth > GameInit.Health)
		{
			HealthUpdate();
		}
	}

	public void HealthUpdate ()
	{
		Rect inset = GetComponent<GUITexture>().pixelInset;
		inset.width = 2 * (GameInit.Health - 14) * ratio;
		GetComponent<GUITexture>().pixelInset = inset;
		OldHealth = (int)GameInit.Health;
	}
}
