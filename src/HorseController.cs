/*
 * Controls a rideable horse, mostly through static flags it shares with other scripts. Each Update
 * it may despawn the horse when it is far from the camera and unridden. It starts a mount when
 * BtnRide.atck is 1 and the player is close, and starts a dismount on that button or when
 * GameInit.Health drops below 1. While ridden, it drives the shadow, hoof sound and animation from
 * the CharacterController's velocity. BtnRide.atck is 1 for a request and 2 while a transition
 * runs; delayEnter or delayExit finish each transition after 0.7 s, then reset it to 0 and unlock
 * CamSrc.lockCtrls.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HorseController : MonoBehaviour
{
	public Animation animationTarget;
	public GameObject BloodPrtcl;
	public GameObject TmpPlrEnter;
	public GameObject TmpPlrExit;
	public AudioClip WalkSnd;
	public AudioClip RunSnd;
	public AudioClip JumpSnd;
	public Rigidbody GunBltPref;
	public Rigidbody UziBltPref;
	public Rigidbody AkBltPref;
	private CharacterController character;
	private Transform thisTransform;
	private bool jumping;
	/// <summary>
	/// An airborne horse counts as jumping once its velocity along its own up axis exceeds this.
	/// </summary>
	private int minUpwardSpeed;
	private GameObject dropshadow;
	public GameObject PlUpperBody;
	public GameObject PlGun;
	public GameObject PlGunUzi;
	public GameObject PlGunAk;
	/// <summary>
	/// Static request flag: while ridden, Update clears it and calls CheckWeapon.
	/// </summary>
	[System.NonSerialized]
	public static bool checkgun=false;
	private int pushing;
	/// <summary>
	/// True from the end of delayEnter until the start of delayExit; gates despawning, dismounting
	/// and all ridden movement.
	/// </summary>
	private bool inCar;
	private GameObject PlayerCamera;
	private GameObject mainCamera;
	private GameObject player;
	/// <summary>
	/// Random id from 90 to 89999, compared with GameInit.lastHorseID so the horse last ridden is
	/// not despawned.
	/// </summary>
	private int HorseID;

	public HorseController()
	{
		minUpwardSpeed = 2;
	}


	public virtual void Start ()
	{
		character = (CharacterController) GetComponent(typeof(CharacterController));
		thisTransform = transform;
		dropshadow = transform.Find("Shadow").gameObject;
		animationTarget["ridle001"].wrapMode = WrapMode.Loop;
		animationTarget["rrun001"].wrapMode = WrapMode.Loop;
		player = GameObject.FindGameObjectWithTag("Player");
		mainCamera = Camera.main.gameObject;
		// Counted here and subtracted again in Update when the horse despawns, so
		// GameInit.spawnedHorses tracks live horses.
		GameInit.spawnedHorses = GameInit.spawnedHorses + 1;
		HorseID = Random.Range(90, 90000);
	}

	public virtual void Update ()
	{
		float camDistance = Vector3.Distance(mainCamera.transform.position, transform.position);
		// A horse more than 150 units from the main camera that is neither ridden nor the last
		// ridden one is destroyed. Destroy takes effect at frame end, so the rest of this Update
		// still runs.
		if(camDistance > 150)
		{
			if(inCar == false)
			{
				if(GameInit.lastHorseID != HorseID)
				{
					GameInit.spawnedHorses = GameInit.spawnedHorses - 1;
					Destroy(gameObject);
				}
			}
		}
		// Forced dismount on death. delayExit clears inCar before its first yield, which runs
		// inside StartCoroutine, so this branch and the ridden block below are skipped from now
		// on.
		if(GameInit.Health < 1 && inCar)
		{
			CamSrc.lockCtrls = true;
			GetComponent<AudioSource>().Stop();
			animationTarget.Play("ridle001");
			animationTarget["ridle001"].time = .0f;
			animationTarget.Stop();
			Quaternion horseRot = transform.rotation;
			Vector3 horseEuler = horseRot.eulerAngles;
			// Zeroing the roll leaves the horse upright when the rider leaves.
			horseEuler.z = 0;
			horseRot.eulerAngles = horseEuler;
			transform.rotation = horseRot;
			((CameraRelativeHorse) gameObject.GetComponent(typeof(CameraRelativeHorse))).enabled = false;
			Instantiate(TmpPlrExit, transform.position, transform.rotation);
			// Setting atck to 2 keeps both ride branches from firing again until delayExit sets it
			// back to 0.
			BtnRide.atck = 2;
			PlUpperBody.gameObject.SetActive(false);
			StartCoroutine_Auto(delayExit());
		}
		// Mounting needs the button press, the player on foot and less than 3 units away.
		if(inCar == false && BtnRide.atck == 1 && CamSrc.PlinCar == false)
		{
			// Looked up again because the Player tag moves between the player and the horse while
			// riding.
			player = GameObject.FindGameObjectWithTag("Player");
			float playerDistance = Vector3.Distance(player.transform.position, transform.position);
			if(playerDistance < 3)
			{
				BtnRide.atck = 2;
				CamSrc.lockCtrls = true;
				// The horse takes the Player tag and the real player is deactivated, so anything
				// that looks up the Player tag finds the horse while riding.
				gameObject.tag = "Player";
				player.gameObject.tag = "Untagged";
				CamSrc.whoToLookAt = transform;
				player.gameObject.SetActive(false);
				GameObject enterFigure = (GameObject) Instantiate(TmpPlrEnter, transform.Find("PlCarExit").transform.position, Quaternion.identity);
				// The entry figure faces the exit point's yaw plus 120; an exit point at yaw 30
				// gives 150.
				float enterYaw = transform.Find("PlCarExit").transform.rotation.eulerAngles.y + 120;
				Quaternion enterRot = enterFigure.transform.rotation;
				Vector3 enterEuler = enterRot.eulerAngles;
				enterEuler.y = enterYaw;
				enterRot.eulerAngles = enterEuler;
				enterFigure.transform.rotation = enterRot;
				BtnShoot.stratk = 0;
				StartCoroutine_Auto(delayEnter());
			}
		}
		if(inCar && BtnRide.atck == 1)
		{
			// Dismounting by button is allowed only when RaceStart.WpntsNum is below 1; otherwise
			// the request stays pending with atck at 1.
			if(RaceStart.WpntsNum < 1)
			{
				CamSrc.lockCtrls = true;
				GetComponent<AudioSource>().Stop();
				animationTarget.Play("ridle001");
				animationTarget["ridle001"].time = .0f;
				animationTarget.Stop();
				Quaternion horseRot
 = transform.rotation;
				Vector3 horseEuler = horseRot.eulerAngles;
				horseEuler.z = 0;
				horseRot.eulerAngles = horseEuler;
				transform.rotation = horseRot;
				((CameraRelativeHorse) gameObject.GetComponent(typeof(CameraRelativeHorse))).enabled = false;
				Instantiate(TmpPlrExit, transform.position, transform.rotation);
				// The player is turned to the horse's yaw before it is reactivated in delayExit.
				float horseYaw = transform.rotation.eulerAngles.y;
				Quaternion playerRot = player.transform.rotation;
				Vector3 playerEuler = playerRot.eulerAngles;
				playerEuler.y = horseYaw;
				playerRot.eulerAngles = playerEuler;
				player.transform.rotation = playerRot;
				BtnRide.atck = 2;
				PlUpperBody.gameObject.SetActive(false);
				StartCoroutine_Auto(delayExit());
			}
		}
		if(inCar)
		{
			RaycastHit hit = new RaycastHit();
			// The shadow is dropped to the ground under the horse: its local y becomes minus the
			// hit distance plus 0.1, so ground 1.5 below gives -1.4.
			if(Physics.Raycast(transform.position, -Vector3.up, out hit, 100))
			{
				Vector3 shadowPos = dropshadow.transform.localPosition;
				shadowPos.y = -hit.distance + .1f;
				dropshadow.transform.localPosition = shadowPos;
			}
			// v is the horizontal velocity; up is the velocity along the horse's own up axis.
			Vector3 velocity = character.velocity;
			Vector3 v = velocity;
			v.y = 0;
			float magnitude = v.magnitude;
			float up = Vector3.Dot(thisTransform.up, velocity);
			if(character.isGrounded == false)
			{
				if(up > minUpwardSpeed)
				{
					jumping = true;
					BtnGuardScr.guarded = 0;
				}
			}
			if(magnitude > 0)
			{
				// The hidden player object rides along at the horse's position while it moves.
				player.transform.position = transform.position;
				float forwardSpeed = Vector3.Dot(thisTransform.forward, v);
				// A forward speed above 9 switches to the run clip. For example, at a forward speed
				// of 22 the run animation speed is 0.3 + 22/11 = 2.3.
				if(forwardSpeed > 9)
				{
					GetComponent<AudioSource>().clip = RunSnd;
					if(GetComponent<AudioSource>().isPlaying == false)
					{
						GetComponent<AudioSource>().Play();
					}
					// The frun001 clip is used only while BtnShoot.stratk is above 0 and the horse
					// is grounded. Pitch is magnitude/30 + 0.3, so 24 gives 1.1.
					if(BtnShoot.stratk > 0 && character.isGrounded)
					{
						GetComponent<AudioSource>().pitch = Mathf.Abs(magnitude / 30) + .3f;
						animationTarget.CrossFade("frun001");
						animationTarget["frun001"].speed = .3f + forwardSpeed / 11;
					}
					else
					{
						GetComponent<AudioSource>().pitch = Mathf.Abs(magnitude / 30) + .3f;
						animationTarget.CrossFade("rrun001");
						animationTarget["rrun001"].speed = .3f + forwardSpeed / 11;
					}
				}
				else
				{
					GetComponent<AudioSource>().clip = WalkSnd;
					if(GetComponent<AudioSource>().isPlaying == false)
					{
						GetComponent<AudioSource>().Play();
					}
					// Walking uses magnitude/23 + 0.3 for pitch and 0.3 + forwardSpeed/10 for clip
					// speed. Forward speed 5 gives 0.8; backing up at -5 gives -0.2.
					GetComponent<AudioSource>().pitch = Mathf.Abs(magnitude / 23) + .3f;
					animationTarget.CrossFade("rwalk001");
					animationTarget["rwalk001"].speed = .3f + forwardSpeed / 10;
				}
				// The 1.5 cap covers both gaits; running reaches it at a magnitude of 36.
				if(GetComponent<AudioSource>().pitch > 1.5f)
				{
					GetComponent<AudioSource>().pitch = 1.5f;
				}
			}
			else
			{
				// Idle is chosen only when the horse is stopped and grounded; a horse with no
				// horizontal motion in the air keeps its current clip and sound.
				if(character.isGrounded)
				{
					if(GetComponent<AudioSource>().isPlaying)
					{
						GetComponent<AudioSource>().Stop();
					}
					animationTarget.CrossFade("ridle001");
				}
			}
			if(checkgun)
			{
				checkgun = false;
				CheckWeapon();
			}
		}
	}

	public virtual void CheckWeapon ()
	{
		// Its only effect is clearing BtnGuardScr.guarded.
		BtnGuardScr.guarded = 0;
	}

	/// <summary>
	/// After 0.7 s, finishes mounting. It records this horse as GameInit.lastHorseID, which
	/// protects it from despawning, hands it the camera-relative control, and releases the ride
	/// button and controls.
	/// </summary>
	public virtual IEnumerator delayEnter ()
	{
		yield return new WaitForSeconds(0.7f);
		PlUpperBody.gameObject.SetActive(true);
		inCar = true;
		GameInit.lastHorseID = HorseID;
		GameInit.activeHorse = gameObject;
		((CameraRelativeHorse) gameObject.GetComponent(typeof(CameraRelativeHorse))).enabled = true;
		CamSrc.PlinCar = inCar;
		CamSrc.refrsh = 1;
		BtnRide.atck = 0;
		CamSrc.lockCtrls = false;
	}

	/// <summary>
	/// inCar is cleared before the wait, so the calling Update already sees the horse as unridden.
	/// After 0.7 s the tags swap back and the player is reactivated.
	/// </summary>
	public virtual IEnumerator delayExit ()
	{
		inCar = false;
		animationTarget.Play("ridle001");
		animationTarget["ridle001"].time = .0f;
		yield return new WaitForSeconds(0.7f);
		player.gameObject.tag = "Player";
		gameObject.tag = "HorseTag";
		player.gameObject.SetActive(true);
		AnimationController.checkgun = true;
		// The player is placed at PlCarExit if nothing lies within 0.6 of it, else at PlCarExitB
		// under the same test, else 2 up and 2 along world z from the horse, always facing the
		// chosen point's yaw.
		Collider[] checkResulta = Physics.OverlapSphere(transform.Find("PlCarExit").transform.position, .6f);
		if(checkResulta.Length == 0)
		{
			player.transform.localPosition = transform.Find("PlCarExit").transform.position;
			float exitRotY = transform.Find("PlCarExit").transform.rotation.eulerAngles.y;
			Quaternion currentRot = player.transform.rotation;
			Quaternion newRot = currentRot;
			newRot.eulerAngles = new Vector3(currentRot.eulerAngles.x, exitRotY, currentRot.eulerAngles.z);
			player.transform.rotation = newRot;
		}
		else
		{
			Collider[] checkResultb = Physics.OverlapSphere(transform.Find("PlCarExitB").transform.position, .6f);
			if(checkResultb.Length == 0)
			{
				player.transform.localPosition = transform.Find("PlCarExitB").transform.position;
				float exitRotY = transform.Find("PlCarExitB").transform.rotation.eulerAngles.y;
				Quaternion currentRot = player.transform.rotation;
				Quaternion newRot = currentRot;
				newRot.eulerAngles = new Vector3(currentRot.eulerAngles.x, exitRotY, currentRot.eulerAngles.z);
				player.transform.rotation = newRot;
			}
			else
			{
				player.transform.localPosition = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z + 2);
				float horseRotY = transform.rotation.eulerAngles.y;
				Quaternion currentRot = player.transform.rotation;
				Quaternion newRot = currentRot;
				newRot.eulerAngles = new Vector3(currentRot.eulerAngles.x, horseRotY, currentRot.eulerAngles.z);
				player.transform.rotation = newRot;
			}
		}
		animationTarget.Stop();
		((CameraRelativeHorse) gameObject.GetComponent(typeof(CameraRelativeHorse))).enabled = false;
		// Resetting these CamSrc flags and atck to 0 ends the transition, so the player can mount
		// again.
		CamSrc.PlinCar = false;
		CamSrc.carbtn = 0;
		CamSrc.carlftrit = 0;
		CamSrc.refrsh = 1;
		BtnRide.atck = 0;
		CamSrc.lockCtrls = false;
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
