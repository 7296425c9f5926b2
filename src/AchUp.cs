/*
 * Sets the shared scroll value to ScrlY when a touch begins on this element, and sets it back to 0
 * when any touch ends.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AchUp : MonoBehaviour
{
    public int ScrlY;

	public void Update ()
	{
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
				{
					AchivMenuScr.scrolly = ScrlY;
				}
				// This is not tied to the hit test, so a touch ending anywhere stops the
				// scrolling.
				if (touch.phase == TouchPhase.Ended)
				{
					AchivMenuScr.scrolly = 0;
				}
			}
		}
	}
}
