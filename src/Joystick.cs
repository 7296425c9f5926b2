/*
 * Turns screen touches into a two-axis value in position, each axis in -1..1, plus a tap count,
 * for one on-screen stick whose knob is button over the ButtonBG_TouchPad background. Each Update
 * walks the touches, latches a finger that lands in this stick's zone and tells every other
 * Joystick to drop that finger through LatchedFinger. It then moves the knob and derives position
 * until the finger ends. In touchPad mode the value is the drag from where the finger went down;
 * otherwise the knob stays inside the background and each axis reads only -1, 0 or 1. Pause stops
 * all input handling.
 */
using UnityEngine;
using UnityEngine.UI;

public class Joystick:MonoBehaviour{

public bool touchPad;
public Rect touchZone;
public Vector2 position;
public int tapCount;


/// <summary>
/// -1 means no finger is latched; IsFingerDown and Update test for it.
/// </summary>
private int lastFingerId = -1;
private float tapTimeWindow;
private Vector2 fingerDownPos;
private float fingerDownTime;
private float firstDeltaTime = 0.5f;

public RectTransform button;
public RectTransform ButtonBG_TouchPad;


/// <summary>
/// The static list is shared by all sticks; Start and Disable clear the flag so the next Update
/// scans the scene again.
/// </summary>
static Joystick[] joysticks; 
static bool enumeratedJoysticks = false;
/// <summary>
/// Seconds after a first tap during which further taps raise tapCount.
/// </summary>
static float tapTimeDelta = 0.3f;

private Rect defaultRect;
public bool isPaused = false;

public virtual void Start(){
	// A new joystick, as in a newly loaded level, makes the shared list be scanned again.
	enumeratedJoysticks = false;

	// The background centre in the same space as button.position; in non-touchPad mode the knob is
	// compared against it to choose each axis sign.
	defaultRect.x=ButtonBG_TouchPad.rect.center.x+ButtonBG_TouchPad.position.x;
	defaultRect.y=ButtonBG_TouchPad.rect.center.y+ButtonBG_TouchPad.position.y;

	if(touchPad){


		if(ButtonBG_TouchPad){
			touchZone.width=ButtonBG_TouchPad.rect.width;
		}
		
		touchZone.height=ButtonBG_TouchPad.rect.height;
		// Subtracting half the size centres the zone on the background's position.
		touchZone.x=ButtonBG_TouchPad.position.x-ButtonBG_TouchPad.rect.width/2;
		touchZone.y=ButtonBG_TouchPad.position.y-ButtonBG_TouchPad.rect.height/2;
	}
}

public virtual void Disable(){
	gameObject.SetActive (false);
	enumeratedJoysticks = false;
}

public virtual void Pause()
{
	ResetJoystick ();
	isPaused = true;
}

public virtual void Unpause()
{
	ResetJoystick ();
	isPaused = false;
}

public virtual void GameOver()
{
	this.Pause ();
}

public virtual void WonRound()
{
	this.Pause ();
}

/// <summary>
/// Puts the knob back on the background centre, releases the finger and zeroes the output.
/// </summary>
public virtual void ResetJoystick(){
	float btnX = ButtonBG_TouchPad.rect.center.x + ButtonBG_TouchPad.position.x;

	button.position = new Vector3 (btnX,button.position.y,button.position.z);

	float btnY = ButtonBG_TouchPad.rect.center.y + ButtonBG_TouchPad.position.y;

	button.position = new Vector3 (button.position.x, btnY,button.position.z);


	lastFingerId=-1;
	position=new Vector2(0,0);
	fingerDownPos = new Vector2(0,0);
}

public virtual bool IsFingerDown(){
	return (lastFingerId != -1);

}

/// <summary>
/// Another stick has taken this finger; if this stick held it too, it lets go, so one finger drives
/// one stick.
/// </summary>
public virtual void LatchedFinger(int fingerId){
	if (lastFingerId==fingerId)
		ResetJoystick();
}

public virtual void Update(){

	if (!isPaused)
	{

		if (!enumeratedJoysticks) {
			joysticks = (GameObject.FindObjectsOfType(typeof(Joystick)) as Joystick[]);
			enumeratedJoysticks = true;
		}

		int count=Input.touchCount;

		// The tap window counts down each frame; once it runs out, tapCount falls back to 0.
		if(tapTimeWindow>0)
			tapTimeWindow-=Time.deltaTime;
		else
			tapCount = 0;

		// With no touches at all, the stick is reset every frame.
		if (count==0)
			ResetJoystick ();
		else
		{
			int i=0;
			for(; i<count; i++)
			{
				Touch touch=Input.GetTouch(i);
				bool hitTouchPad=false;

				if(touchPad)
				{
					if(touchZone.Contains(touch.position))
						hitTouchPad=true;
				}
				else if(hitme(touch))
					hitTouchPad=true;

				if(hitTouchPad)
				{
					// Only a finger not already latched starts a new press; a held finger skips
					// this block.
					if(lastFingerId==-1||lastFingerId!=touch.fingerId)
					{
						if(touchPad)
						{
							lastFingerId=touch.fingerId;
							fingerDownPos=touch.position;
							fingerDownTime=Time.time;
						}

						lastFingerId=touch.fingerId;

						//accumulate taps if it is within the time window
						if(tapTimeWindow>0)
							tapCount++;
						else
						{
							// A first tap opens a 0.3 s window; another finger landing within it
							// makes tapCount 2.
							tapCount = 1;
							tapTimeWindow = tapTimeDelta;
						}
						int j=0;
						Joystick[] arr=joysticks;
						for(; j<arr.Length; j++)
							if(arr[j]!=this)
								arr[j].LatchedFinger(touch.fingerId);
								
					}
				}

				if(lastFingerId==touch.fingerId)
				{
					// The platform's own tap count can only raise the count.
					if(touch.tapCount>tapCount)
						tapCount=touch.tapCount;

					if (touchPad)
					{
						// The drag is scaled by half the zone: with width 200, a 50 px move gives
						// 0.5 and a 150 px move clamps to 1.
						position.x=Mathf.Clamp((touch.position.x-fingerDownPos.x)/(touchZone.width/2),-1,1);
						position.y=Mathf.Clamp((touch.position.y-fingerDownPos.y)/(touchZone.height/2),-1,1);
							

						button.position = new Vector3(touch.position.x,button.position.y,button.position.z);
						button.position = new Vector3(button.position.x,touch.position.y,button.position.z);		
					}
					else
					{
						// The clamp keeps the knob's half width inside the background, from its
						// left edge plus half the knob to its right edge minus half the knob.
						button.position = new Vector3(Mathf.Clamp(touch.position.x,ButtonBG_TouchPad.position.x+button.rect.width/2,ButtonBG_TouchPad.position.x+ButtonBG_TouchPad.rect.width-button.rect.width/2),button.position.y,button.position.z);
						button.position = new Vector3(button.position.x,Mathf.Clamp(touch.position.y,ButtonBG_TouchPad.position.y+button.rect.height/2,ButtonBG_TouchPad.position.y+ButtonBG_TouchPad.rect.height-button.rect.height/2),button.position.z);


						// The output is digital: a knob even 1 px right of centre gives x = 1.
						if(button.position.x < defaultRect.x){
							position.x = -1;
						}
						else if(button.position.x > defaultRect.x){
							position.x = 1;
						}
						else if(button.position.x == defaultRect.x){
							position.x = 0;
						}

						if(button.position.y < defaultRect.y){
							position.y = -1;
						}
						else if(button.position.y > defaultRect.y){
							position.y = 1;
						}
						else if(button.position.y == defaultRect.y){
							position.y = 0;
						}
					}

					//Check if the finger is removed
					if(touch.phase==TouchPhase.Ended||touch.phase==TouchPhase.Canceled)
						ResetJoystick();

				}
			}
		}

	}

}

/// <summary>
/// Inclusive bounds test that takes the background's position as its lower-left corner.
/// </summary>
public virtual bool hitme(Touch hit){



	if (hit.position.x<ButtonBG_TouchPad.position.x){
		return(false);
	}
	if (hit.position.x>(ButtonBG_TouchPad.position.x)+ButtonBG_TouchPad.rect.width){
		return(false);
	}
	
	if (hit.position.y<ButtonBG_TouchPad.position.y){
		return(false);
	}
	if (hit.position.y>(ButtonBG_TouchPad.position.y)+ButtonBG_TouchPad.rect.height){
		return(false);
	}

	//tapped on the joystick itself
	return(true);


}
}
