/*
 * Moves a duel target upward and judges the shot. A Fire1 press, or a touch that begins on the
 * target, wins while y is strictly between 0.45 and 0.55: it sets moveNum to 5 and battleWon.
 * Passing 0.7 without a win sets moveNum to 6. Either outcome plays the sound and loads a scene
 * after 5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BattleTarg : MonoBehaviour
{
	public virtual void Start()
	{
		if (Screen.width < 500)
		{
			// The inset shrinks to 50 pixels on screens narrower than 500, and the negative offset
			// centres it on the position.
			GetComponent<GUITexture>().pixelInset = new Rect(-25, -25, 50, 50);
		}
		else
		{
			GetComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
		}
	}
	
	public virtual void Update()
	{
		// Spawned at y -0.2 by BattleControl and rising at 0.5 per second, the target enters the
		// window after 1.3 seconds, leaves it 0.2 seconds later, and loses at 1.8 seconds.
		float fingerPos = transform.position.y + (0.5f * Time.deltaTime);
		var currentPosition1 = transform.position;
		currentPosition1.y = fingerPos;
		transform.position = currentPosition1;
		if (Input.GetButtonDown("Fire1"))
		{
			// Fire1 counts anywhere on screen; only the touch path requires hitting the texture.
			if (BattleControl.moveNum < 5)
			{
				if (transform.position.y > 0.45f)
				{
					if (transform.position.y < 0.55f)
					{
						BattleControl.moveNum = 5;
						SaveLoadScript.battleWon = true;
						GetComponent<AudioSource>().Play();
						StartCoroutine(chngroom());
					}
				}
			}
		}
		if (Input.touchCount > 0)
		{
			for (var i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if ((touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)))
				{
					if (BattleControl.moveNum < 5)
					{
						if (transform.position.y > 0.45f)
						{
							if (transform.position.y < 0.55f)
							{
								BattleControl.moveNum = 5;
								SaveLoadScript.battleWon = true;
								GetComponent<AudioSource>().Play();
								StartCoroutine(chngroom());
							}
						}
					}
				}
			}
		}
		if (transform.position.y > 0.7f)
		{
			// Checking below 5 keeps a won duel (5) a win once the target passes 0.7.
			if (BattleControl.moveNum < 5)
			{
				BattleControl.moveNum = 6;
				GetComponent<AudioSource>().Play();
				StartCoroutine(chngroomfail());
			}
		}
	}
	
	public virtual IEnumerator chngroom()
	{
		yield return new WaitForSeconds(5);
		// After a win, mission 10 leads to the final scene and any other mission returns to the
		// main map.
		if (SaveLoadScript.actmission == 10)
		{
			Application.LoadLevel("SceneFinal");
		}
		else
		{
			Application.LoadLevel("MainMap");
		}
	}
	
	public virtual IEnumerator chngroomfail()
	{
		yield return new WaitForSeconds(5);
		Application.LoadLevel("MainMap");
	}
}
