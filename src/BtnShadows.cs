/*
 * Toggles the shadows setting, plays a click sound either way, and stores the value under the
 * "shadows" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BtnShadows : MonoBehaviour
{
	public Text mscText = null;
	public void Start(){
		if(SaveLoadScript.shadows==1){
			mscText.text="HD Shadows: ON";
		}else{
			mscText.text="HD Shadows: OFF";
		}
	}
	public void ChangeShadows(){
		if(SaveLoadScript.shadows==1){
			mscText.text="HD Shadows: OFF";
			SaveLoadScript.shadows=0;
			GetComponent<AudioSource>().Play();
		}else{
			mscText.text="HD Shadows: ON";
			SaveLoadScript.shadows=1;
			GetComponent<AudioSource>().Play();
		}
		PlayerPrefs.SetInt("shadows",SaveLoadScript.shadows);
	}
}
