/*
 * Stops this object's audio at start when saved settings set musicenable to 0.
 */
using UnityEngine;

[System.Serializable]
public class AudioCheckDisable : MonoBehaviour {

	 // Use this for initialization
 public void Start () {
		if (SaveLoadScript.musicenable==0)GetComponent<AudioSource>().Stop();
	}

 public void Main () {}
}
