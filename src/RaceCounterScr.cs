/*
 * Shows a 3, 2, 1, Go race countdown on a GUITexture while CamSrc.lockCtrls holds the player's
 * controls. Start locks the controls, waits one second, then starts docount, which raises texnum
 * every second and resets the scale to 0.1. Update shrinks any positive scale and picks the
 * texture from texnum. With these waits, tex2, tex1 and Go appear about 2, 3 and 4 seconds after
 * Start, and Go unlocks the controls. At about 5 seconds the object destroys itself, which also
 * ends the endless docount loop.
 */
using System;
using System.Collections;

[Serializable]
public class RaceCounterScr : UnityEngine.MonoBehaviour {
	
			private int texnum;
			public UnityEngine.Texture2D tex3;
			public UnityEngine.Texture2D tex2;
			public UnityEngine.Texture2D tex1;
			public UnityEngine.Texture2D texGo;
			/// <summary>
			/// Makes the Go sound play once, even though step 3 lasts for many frames.
			/// </summary>
			private bool gunshot;
			
			public virtual System.Collections.IEnumerator Start() {
																CamSrc.lockCtrls = true;
																yield return new UnityEngine.WaitForSeconds(1);
																float startX = 0.1f;
																UnityEngine.Vector3 scaleX = transform.localScale;
																scaleX.x = startX;
																transform.localScale = scaleX;
																float startY = 0.1f;
																UnityEngine.Vector3 scaleY = transform.localScale;
																scaleY.y = startY;
																transform.localScale = scaleY;
																StartCoroutine_Auto(docount());
															}
			
			public virtual void Update() {
																if (transform.localScale.x > 0)
																{
																	// At 2 units per second, a reset scale of 0.1
																	// reaches zero in about 0.05 s, giving a brief pop
																	// on each step. The last frame can leave the scale
																	// slightly negative, which stops further shrinking
																	// until the next reset.
																	float shrunkX = transform.localScale.x - 2 * UnityEngine.Time.deltaTime;
																	UnityEngine.Vector3 scaleX = transform.localScale;
																	scaleX.x = shrunkX;
																	transform.localScale = scaleX;
																	float shrunkY = transform.localScale.y - 2 * UnityEngine.Time.deltaTime;
																	UnityEngine.Vector3 scaleY = transform.localScale;
																	scaleY.y = shrunkY;
																	transform.localScale = scaleY;
																}
																// Only docount raises texnum, so each texture stays
																// up for about one second.
																int step = texnum;
																if (step == 0)
																{
																	GetComponent<UnityEngine.GUITexture>().texture = tex3;
																}
																else
																{
																	if (step == 1)
																	{
																		GetComponent<UnityEngine.GUITexture>().texture = tex2;
																	}
																	else
																	{
																		if (step == 2)
																		{
																			GetComponent<UnityEngine.GUITexture>().texture = tex1;
																		}
																		else
																		{
																			if (step == 3)
																			{
																				if (!gunshot)
																				{
																					gunshot = true;
																					GetComponent<UnityEngine.AudioSource>().Play();
																				}
																				GetComponent<UnityEngine.GUITexture>().texture = texGo;
																				// The unlock is reapplied every frame of step 3 and
																				// lasts until step 4 destroys the counter one tick
																				// later.
																				CamSrc.lockCtrls = false;
																			}
																			else
																			{
																				if (step == 4)
																				{
																					UnityEngine.Object.Destroy(gameObject);
																				}
																			}
																		}
																	}
																}
															}
			
			public virtual System.Collections.IEnumerator docount() {
																while (true)
																{
																	yield return new UnityEngine.WaitForSeconds(1);
																	texnum++;
																	float startX = 0.1f;
																	UnityEngine.Vector3 scaleX = transform.localScale;
																	scaleX.x = startX;
																	transform.localScale = scaleX;
																	float startY = 0.1f;
																	UnityEngine.Vector3 scaleY = transform.localScale;
																	scaleY.y = startY;
																	transform.localScale = scaleY;
																}
															}
			
			public virtual void Main() {
																
															}
		}
