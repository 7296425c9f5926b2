/*
 * Works like the back-to-menu button, but loads AchievScrn after its sound finishes; delay blocks
 * repeat presses for 100 frames.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class BtnLevelSelct : MonoBehaviour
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
		Application.LoadLevel("AchievScrn");
	}
}
