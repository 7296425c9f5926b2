/*
 * Returns to the main menu when a single touch begins on this GUITexture: it plays the attached
 * sound, waits until it finishes, then loads MainMenu.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class BtnBacktoMenu : MonoBehaviour
{
	private int recoveryTime=1;
	private int delay;

	public void Update()
	{
		if(delay>0)delay--;
		if(delay==0){
			if(Input.touchCount==1) {
			    Touch touch1 = Input.touches[0];
			    if(touch1.phase==TouchPhase.Began) {
					if(GetComponent<GUITexture>().HitTest(touch1.position,Camera.main)){
						// Blocks another press for 100 Update frames while the sound plays.
						delay=100;
						StartCoroutine(playmnsnd());
				    }
			    }
			}
		}
	}
	
	public IEnumerator playmnsnd()
	{
		GetComponent<AudioSource>().Play();
		while(GetComponent<AudioSource>().isPlaying){
			yield return null;
		}
		Application.LoadLevel("MainMenu");
	}	
	
}
