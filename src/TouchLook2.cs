/*
 * Turns this object's local rotation by finger drags while CamRotTouch.actv is true. Every touch
 * in the Moved phase adds its own delta, so two moving fingers rotate twice as much. A horizontal
 * drag turns around Y and a vertical drag turns around X.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchLook2 : MonoBehaviour
{
	public float sensitivityX = 10F;
	public float sensitivityY = 10F;
	public bool invertX = false;
	public bool invertY = false;
	
	// Update is called once per frame
	public virtual void Update()
	{
		if ((CamRotTouch.actv == true))
		{
			int numTouch = Input.touchCount;
			
			for (int i = 0; (i < numTouch); ++i)
			{
				Touch touch = Input.GetTouch(i);
				
				if (touch.phase == TouchPhase.Moved)
				{
					Vector2 touchDeltaPosition = touch.deltaPosition;
					
					float deltaX = (touchDeltaPosition.x * sensitivityX) * Time.deltaTime;
					// The sign is flipped unless inverted. For example, 5 px × 10 × 0.02 s gives 1
					// degree, which becomes -1 when invertX is false.
					deltaX = (invertX ? deltaX : (deltaX * -1));
					float deltaY = (touchDeltaPosition.y * sensitivityY) * Time.deltaTime;
					deltaY = (invertY ? deltaY : (deltaY * -1));
					
					// deltaY goes in the X slot and deltaX goes in the Y slot, so dragging
					// sideways yaws and dragging vertically pitches.
					this.transform.localEulerAngles += new Vector3(deltaY , deltaX, 0);
				}
			}
		}
	}
	public virtual void Main()
	{
	}
}
