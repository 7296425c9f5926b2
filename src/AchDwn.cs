/*
 * Scrolls the achievement icons down when exactly one touch begins on this element's GUITexture,
 * but only while the shared scroll value is below 20.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AchDwn : MonoBehaviour
{
    int recoveryTime;
    int delay;

	public AchDwn ()
	{
		recoveryTime = 1;
	}

	public void Update ()
	{
		if (delay > 0)
		{
			delay--;
		}
		if (delay == 0 && Input.touchCount == 1)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position) && AchivMenuScr.scrolly < 20)
			{
				// 2 moves the icons down, as AchIconScr reads it.
				AchivMenuScr.scrolly = 2;
			}
		}
	}
}
