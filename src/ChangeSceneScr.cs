/*
 * Plays the attached AudioSource and loads the named scene only after the sound ends, using a
 * coroutine started from changeScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ChangeSceneScr : MonoBehaviour
{
	public string scene = "";


	public virtual void changeScene ()
	{
		StartCoroutine (playmnsnd ());
	}
	
	public  virtual IEnumerator playmnsnd ()
	{
		GetComponent<AudioSource>().Play();
		// Waits one frame per loop, so loading never cuts the sound short.
		while (GetComponent<AudioSource>().isPlaying) 
		{
			yield return null;
		}
		Application.LoadLevel ("" + scene);
	}

	public virtual void Main ()
	{
	}
}
