/*
 * Moves a CharacterController character relative to the main camera each frame, combining the
 * on-screen joystick with the Horizontal and Vertical input axes. Update builds a flattened,
 * normalized camera-space direction and scales it by speed and the larger absolute axis. It then
 * adds jump and gravity velocity and moves the controller unless CamSrc.lockCtrls is set. Landing
 * on an Enemy or HorseTag object from above starts slipTimer, which pushes the character off.
 * Cover triggers set oncover, which stops FaceMovementDirection from turning the character.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class CameraRelativeControl2 : MonoBehaviour
{
	public Joystick moveJoystick;
	private bool canJump = true;
	public float speed = 5;
	public float jumpSpeed = 8;
	public float inAirMultiplier = 0.25f;
	public Vector2 rotationSpeed= new Vector2(50, 25);
	public float slipTimer = 0;
	public AudioClip JumpSnd;
	private bool isPC;
	private Transform thisTransform;
	private CharacterController character;
	private AnimationController animationController;
	private Vector3 velocity = new Vector3();
	private bool oncover = false;
	
	public virtual void Start ()
	{
		thisTransform = GetComponent(typeof(Transform)) as Transform;
		character = GetComponent(typeof(CharacterController)) as CharacterController;
	}
	
	public virtual void FaceMovementDirection ()
	{
		Vector3 refVelo= Vector3.zero;
		Vector3 velo = character.velocity;
		velo.y = 0;
		// Turning needs horizontal speed above 0.1 and no active shot (BtnShoot.stratk zero and
		// AnimationController.shootTime below 2); refVelo is reset on every call, so the 0.03 s
		// SmoothDamp keeps no state between frames.
		if (velo.magnitude > 0.1f && BtnShoot.stratk == 0 && AnimationController.shootTime < 2) 
		{
			thisTransform.forward = Vector3.SmoothDamp (thisTransform.forward, velo.normalized, ref refVelo, 0.03f);
		}
	}
	
	public virtual void OnEndGame ()
	{
		moveJoystick.Disable ();
		this.enabled = false;
	}
	
	public virtual void Update ()
	{
		Vector3 direction = Camera.main.transform.TransformDirection (new Vector3 (moveJoystick.position.x + Input.GetAxis ("Horizontal"), 0, moveJoystick.position.y + Input.GetAxis ("Vertical")));
		direction.y = 0;
		direction.Normalize ();
		// Joystick and keyboard magnitudes are summed per axis, so both at full tilt give 2 and
		// double the speed.
		Vector2 absJoyPos= new Vector2 (Mathf.Abs (moveJoystick.position.x) + Mathf.Abs (Input.GetAxis ("Horizontal")), Mathf.Abs (moveJoystick.position.y) + Mathf.Abs (Input.GetAxis ("Vertical")));
		if (slipTimer > 0) 
		{
			// Starting from 0.5, the slip lasts about 0.25 s, translating 4 units per second
			// backward and 4 rightward in local space.
			slipTimer -= 2 * Time.deltaTime;
			transform.Translate (-Vector3.forward * 4 * Time.deltaTime);
			transform.Translate (-Vector3.left * 4 * Time.deltaTime);
		}
		// Speed uses the larger absolute axis: joystick (0.3, 0.8) gives 5 * 0.8 = 4 units per
		// second.
		direction *= speed * ((absJoyPos.x <= absJoyPos.y) ? absJoyPos.y : absJoyPos.x);
		if (character.isGrounded) 
		{
			// The jump flag must drop to zero while grounded before another jump is allowed, so
			// holding it cannot repeat jumps.
			if (ButtonJumpScript.jumping == 0) 
			{
				canJump = true;
			}
			if (canJump && ButtonJumpScript.jumping > 0) 
			{
				velocity.y = jumpSpeed;
				canJump = false;
				GetComponent<AudioSource>().PlayOneShot(JumpSnd);
				ButtonJumpScript.jumping = 0;
			}
		} 
		else
		{
			// Airborne fall speed builds at four times gravity, and Physics.gravity is also added
			// to the move every frame below.
			velocity.y += Physics.gravity.y * (Time.deltaTime * 4);
		}
		direction += velocity;
		direction += Physics.gravity;
		direction *= Time.deltaTime;
		if (!CamSrc.lockCtrls)
		{
			character.Move (direction);
		}else
		{
			velocity = Vector3.zero;
			direction = Vector3.zero;
		}
		if (character.isGrounded)
		{
			velocity = Vector3.zero;
		}
		if (!oncover) 
		{
			FaceMovementDirection ();
		}
	}
	
	public virtual void OnControllerColliderHit (ControllerColliderHit hit)
	{
		if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "HorseTag") 
		{
			if (hit.moveDirection.y < -0.3f) 
			{
				slipTimer = 0.5f;
			}
		}
	}
	
	public virtual void OnTriggerStay (Collider otherObj)
	{
		if (otherObj.tag == "Cover") 
		{
			if (!oncover)
			{
				oncover = true;
			}
		}
	}
	
	public virtual void OnTriggerExit (Collider otherObj)
	{
		if (otherObj.tag == "Cover") 
		{
			oncover = false;
		}
	}

	public virtual void Main ()
	{
	}
}
