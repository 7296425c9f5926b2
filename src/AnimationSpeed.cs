/*
 * Sets the playback speed of the Animation's default clip once at start.
 */
using UnityEngine;

[System.Serializable]
public class AnimationSpeed : MonoBehaviour {

	public Animation animationTarget;
	public float speed = 1.0f;

	public void Start () {
		animationTarget[animationTarget.clip.name].speed = speed;		
	}

	public void Main () {}

}
