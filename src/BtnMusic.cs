/*
 * Toggles background music and stores the choice under the "gmaudio" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BtnMusic : MonoBehaviour
{
	public Text mscText = null;
	public GameObject musicSource;
	public void Start(){
		if(SaveLoadScript.musicenable==1){
			mscText.text="Music: ON";
		}else{
			mscText.text="Music: OFF";
		}
	}
	public void ChangeMusic(){
		if(SaveLoadScript.musicenable==1){
			mscText.text="Music: OFF";
			SaveLoadScript.musicenable=0;
			musicSource.GetComponent<AudioSource>().Stop();
		}else{
			mscText.text="Music: ON";
			SaveLoadScript.musicenable=1;
			// Turning music on plays this button's own sound and restarts musicSource; turning it
			// off only stops musicSource.
			GetComponent<AudioSource>().Play();
			musicSource.GetComponent<AudioSource>().Play();
		}
		PlayerPrefs.SetInt("gmaudio",SaveLoadScript.musicenable);
	}
}
