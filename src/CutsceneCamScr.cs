/*
 * Moves the camera from its starting pose to newPosition and newRotation over transitionDuration,
 * then activates nextCutscene and destroys curCutscene. When canSkip is set, Space, the left mouse
 * button or joystick button 1 jumps ahead at once.
 */
using UnityEngine;

[System.Serializable]
public class  CutsceneCamScr : MonoBehaviour
{
	public Vector3 newPosition ;

	public Vector3 newRotation ;

	public GameObject nextCutscene ;

	public GameObject curCutscene ;

	public bool extraDelay = true ;

	public bool canSkip = true ;

	private Vector3 startingPos ;

	private Vector3 startingRot ;

	public float transitionDuration = 2.5f ;
	
	private float t;

	public virtual void Start ()
	{
		startingPos = transform.position;
		startingRot = transform.eulerAngles;
	}
	
	public virtual void Update ()
	{
		// At timeScale 1, t reaches 1 after transitionDuration seconds and Lerp clamps there. With
		// extraDelay, the camera holds still until t passes 1.5, so the default 2.5 s move holds
		// until 3.75 s.
		t += Time.deltaTime * (Time.timeScale / transitionDuration);
		transform.position = Vector3.Lerp (startingPos, newPosition, t);
		// Euler angles interpolate per component, so moving from 350 to 10 turns the long way
		// round through 180.
		transform.eulerAngles = Vector3.Lerp (startingRot, newRotation, t);
		if (extraDelay == false) 
		{
			if (t > 0.99f) 
			{
				nextCutscene.SetActive (true);
				Object.Destroy (curCutscene.gameObject);
			}
		}else  if (t > 1.500f) 
		{
			nextCutscene.SetActive (true);
			Object.Destroy (curCutscene.gameObject);
		}
		if (Input.GetKeyUp (KeyCode.Space) && canSkip) 
		{
			nextCutscene.SetActive (true);
			Object.Destroy (curCutscene.gameObject);
		}
		if (Input.GetMouseButtonUp (0) && canSkip) 
		{
			nextCutscene.SetActive (true);
			Object.Destroy (curCutscene.gameObject);
		}
		if (Input.GetKeyUp (KeyCode.Joystick1Button1) && canSkip) 
		{
			nextCutscene.SetActive (true);
			Object.Destroy (curCutscene.gameObject);
		}
	}
	
	public virtual void Main ()
	{
	}
}
