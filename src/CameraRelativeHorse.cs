/*
 * Drives a mount with a CharacterController; its speed ramps up while input is held and decays
 * back toward 5 otherwise. Start finds the joystick on the object tagged "Joystick". Update reads
 * joystick or keyboard input depending on isPC, accelerates harder while BtnShoot.stratk is set on
 * the ground, then moves the mount with gravity. FaceMovementDirection turns the mount toward its
 * horizontal velocity, banks it on z by joystick x above speed 10 and levels it otherwise.
 * CamSrc.lockCtrls freezes steering and turning, but gravity still moves the mount.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class CameraRelativeHorse : MonoBehaviour
{
	
	private Joystick moveJoystick;
	private bool canJump = true;
	public float maxspeed = 25f;
	private float speed = 5f;
	public float jumpSpeed = 8;
	public float inAirMultiplier = 0.25f;
	public AudioClip JumpSnd;
	public GameObject SmokePrtcl;
	private bool isPC;
	private Transform thisTransform;
	private CharacterController character;
	private Vector3 velocity = new Vector3();

	public  virtual void Start ()
	{
		thisTransform = GetComponent(typeof(Transform)) as Transform;
		character = GetComponent(typeof(CharacterController)) as CharacterController;
		moveJoystick =  GameObject.FindGameObjectWithTag("Joystick").gameObject.GetComponent(typeof(Joystick)) as Joystick;

	}

	public  virtual void FaceMovementDirection ()
	{
		Vector3 refVelo= Vector3.zero;
		Vector3 velo = character.velocity;
		velo.y = 0;
		if (!CamSrc.lockCtrls)
		{
			if (velo.magnitude > 0.1f)
			{
				thisTransform.forward = Vector3.SmoothDamp (thisTransform.forward, velo.normalized, ref refVelo, 0.06f);
			}
	
			if (character.velocity.magnitude > 10) 
			{
				if (moveJoystick.position.y > -0.4f) 
				{
					// Bank angle grows with speed: joystick x of 0.5 at speed 20 gives a z
					// rotation of -10 degrees; no banking is applied while pulling back below
					// -0.4.
					float zRot = -moveJoystick.position.x * speed; 
					var target = transform.rotation;
					var rot = target.eulerAngles;
					rot.z = zRot;
					target.eulerAngles = rot;
					transform.rotation = target;
				}
	
			}else
			{
				int zRot = 0;
				var target = transform.rotation;
				var rot = target.eulerAngles;
				rot.z = zRot;
				target.eulerAngles = rot;
				transform.rotation = target;
			}
		}
	}

	public virtual void OnEndGame ()
	{
		moveJoystick.Disable ();
		this.enabled = false;
	}
	
	public virtual void Update ()
	{
		float maxAxis = 0;
		Vector3 direction = Camera.main.transform.TransformDirection (new Vector3 (moveJoystick.position.x, 0, moveJoystick.position.y));
		Vector2 absJoyPos= new Vector2 (Mathf.Abs (moveJoystick.position.x), Mathf.Abs (moveJoystick.position.y));
		if (isPC) 
		{
			if (!CamSrc.lockCtrls) 
			{
				direction = Camera.main.transform.TransformDirection (new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical")));
				direction.y = 0;
				direction.Normalize ();
				absJoyPos = new Vector2 (Mathf.Abs (Input.GetAxis ("Horizontal")), Mathf.Abs (Input.GetAxis ("Vertical")));
				maxAxis = Mathf.Max (Input.GetAxis ("Horizontal"), Mathf.Abs (Input.GetAxis ("Vertical")));
			}
		} 
		else
		{
			direction.y = 0;
			direction.Normalize ();
			if (!CamSrc.lockCtrls)
			{
				maxAxis = Mathf.Max (moveJoystick.position.x, moveJoystick.position.y);
			}
		}
		if (BtnShoot.stratk > 0 && character.isGrounded) 
		{
			// With stratk set and grounded, speed climbs 40 per second up to maxspeed + 5 (30 by
			// default); otherwise it climbs 30 per second up to maxspeed. Without a positive axis,
			// both branches fall 60 per second toward 5.
			if (maxAxis > 0 && speed < maxspeed + 5) 
			{
				speed += 40 * Time.deltaTime;
			} else if (speed > 5) 
			{
				speed -= 60 * Time.deltaTime;
			}
		}else if (maxAxis > 0 && speed < maxspeed) 
		{
			speed += 30 * Time.deltaTime;
		} else if (speed > 5) 
		{
			speed -= 60 * Time.deltaTime;
		}
		if (!CamSrc.lockCtrls)
		{
			// Under lock, direction is not multiplied by speed, so the ramped speed does not drive
			// the mount.
			direction *= speed * ((absJoyPos.x <= absJoyPos.y) ? absJoyPos.y : absJoyPos.x);
		}
		if (character.isGrounded)
		{

		}
		else
		{
			// Airborne vertical velocity builds at four times gravity and is reset on landing; no
			// jump is started here.
			velocity.y += Physics.gravity.y * (Time.deltaTime * 4);
		}
		direction += velocity;
		direction += Physics.gravity;
		direction *= Time.deltaTime;
		character.Move (direction);
		if (character.isGrounded)
		{
			velocity = Vector3.zero;
		}
		FaceMovementDirection ();
}

	public virtual void Main ()
	{
	}
}
