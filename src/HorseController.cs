using UnityEngine;
using System.Collections;

/// <summary>
/// Handles mounting, riding, dismounting, sounds and animations for one horse, and despawns it when
/// it is far from the camera.
/// </summary>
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
	private int minUpwardSpeed;
	private GameObject dropshadow;
	public GameObject PlUpperBody;
	public GameObject PlGun;
	public GameObject PlGunUzi;
	public GameObject PlGunAk;
	[System.NonSerialized]
	public static bool checkgun=(bool) false;
	private int pushing;
	private bool inCar;
	private GameObject PlayerCamera;
	private GameObject mainCamera;
	private GameObject player;
	private int HorseID;

	public HorseController()
	{
		minUpwardSpeed = 2;
	}

	static HorseController ()
	{
	}

	public virtual void Start ()
	{
		character = (CharacterController) ((Component)this).GetComponent(typeof(CharacterController));
		thisTransform = ((Component)this).transform;
		dropshadow = (((Component) ((Component)this).transform.Find((string) "Shadow")).gameObject as GameObject);
		animationTarget["ridle001"].wrapMode = WrapMode.Loop;
		animationTarget["rrun001"].wrapMode = WrapMode.Loop;
		player = ((GameObject) GameObject.FindGameObjectWithTag("Player") ) as GameObject;
		mainCamera = (((Component) Camera.main).gameObject as GameObject);
		// Each horse adds one to the global count here and takes it off again when it despawns in
		// Update.
		GameInit.spawnedHorses = (int) GameInit.spawnedHorses + 1;
		// Random ID in 90 to 89999 that marks the last ridden horse; two horses can draw the same
		// ID.
		HorseID = (int) Random.Range((int) 90, (int) 90000);
	}

	public virtual void Update ()
	{
		bool ol = (bool) true;
		float camDistance = (float) Vector3.Distance(mainCamera.transform.position, ((Component)this).transform.position);
		// A horse more than 150 units from the camera is destroyed unless it is ridden or was the
		// last one ridden.
		if(camDistance > 150)
		{
			if(inCar == (bool) false)
			{
				if((int) GameInit.lastHorseID != HorseID)
				{
					GameInit.spawnedHorses = (int) GameInit.spawnedHorses - 1;
					Destroy((Object)((Component)this).gameObject);
				}
			}
		}
		// If the player dies while riding, the dismount steps run at once with no distance or race
		// check.
		if(GameInit.Health < 1 && inCar == ol)
		{
			CamSrc.lockCtrls = (bool) true;
			((Component)this).GetComponent<AudioSource>().Stop();
			animationTarget.Play("ridle001");
			animationTarget["ridle001"].time = .0f;
			animationTarget.Stop();
			int rz = (int) 0;
			Quaternion horseRot = (Quaternion) ((Component)this).transform.rotation;
			Vector3 horseEuler = (Vector3) horseRot.eulerAngles;
			horseEuler.z = rz;
			horseRot.eulerAngles = horseEuler;
			((Component)this).transform.rotation = horseRot;
			((CameraRelativeHorse) ((Component)this).gameObject.GetComponent(typeof(CameraRelativeHorse))).enabled = (bool) false;
			GameObject an = (GameObject) null;
			an = (GameObject) ((GameObject) Instantiate((Object) TmpPlrExit, ((Component)this).transform.position, ((Component)this).transform.rotation));
			// Setting atck to 2 blocks the ride button until the coroutine sets it back to 0, so
			// enter or exit cannot be started twice.
			BtnRide.atck = (int) 2;
			PlUpperBody.gameObject.SetActive((bool) false);
			StartCoroutine_Auto(delayExit());
		}
		// Mounting needs the button press, the player on foot and less than 3 units away.
		if(inCar == (bool) false && (int) BtnRide.atck == 1 && CamSrc.PlinCar == (bool) false)
		{
			player = (((GameObject) GameObject.FindGameObjectWithTag("Player") ) as GameObject);
			float ak = (float) Vector3.Distance(player.transform.position, ((Component)this).transform.position);
			if(ak < 3)
			{
				BtnRide.atck = (int) 2;
				CamSrc.lockCtrls = (bool) true;
				((GameObject) ((Component)this).gameObject).tag = "Player";
				((GameObject) player.gameObject).tag = "Untagged";
				CamSrc.whoToLookAt = (Transform) ((GameObject) ((Component)this).gameObject).transform;
				player.gameObject.SetActive((bool) false);
				GameObject ao = (GameObject) null;
				ao = (GameObject) ((GameObject) Instantiate((Object) TmpPlrEnter, ((Component) ((Component)this).transform.Find((string) "PlCarExit")).transform.position, (Quaternion) Quaternion.identity));
				// The mounting figure faces the exit point's heading plus 120 degrees.
				float ap = (float) ((Component) ((Component)this).transform.Find((string) "PlCarExit")).transform.rotation.eulerAngles.y + 120;
				Quaternion enterRot = (Quaternion) ao.transform.rotation;
				Vector3 enterEuler = (Vector3) enterRot.eulerAngles;
				enterEuler.y = ap;
				enterRot.eulerAngles = enterEuler;
				ao.transform.rotation = enterRot;
				BtnShoot.stratk = (int) 0;
				StartCoroutine_Auto(delayEnter());
			}
		}
		if(inCar == ol && (int) BtnRide.atck == 1)
		{
			// Dismounting is not allowed while race waypoints remain.
			if((int) RaceStart.WpntsNum < 1)
			{
				CamSrc.lockCtrls = (bool) true;
				((Component)this).GetComponent<AudioSource>().Stop();
				animationTarget.Play("ridle001");
				animationTarget["ridle001"].time = .0f;
				animationTarget.Stop();
				int rz = (int) 0;
				Quaternion horseRot = (Quaternion) ((Component)this).transform.rotation;
				Vector3 horseEuler = (Vector3) horseRot.eulerAngles;
				horseEuler.z = rz;
				horseRot.eulerAngles = horseEuler;
				((Component)this).transform.rotation = horseRot;
				((CameraRelativeHorse) ((Component)this).gameObject.GetComponent(typeof(CameraRelativeHorse))).enabled = (bool) false;
				GameObject aq = (GameObject) null;
				aq = (GameObject) ((GameObject) Instantiate((Object) TmpPlrExit, ((Component)this).transform.position, ((Component)this).transform.rotation));
				float au = (float) ((Component)this).transform.rotation.eulerAngles.y;
				Quaternion playerRot = (Quaternion) player.transform.rotation;
				Vector3 playerEuler = (Vector3) playerRot.eulerAngles;
				playerEuler.y = au;
				playerRot.eulerAngles = playerEuler;
				player.transform.rotation = playerRot;
				BtnRide.atck = (int) 2;
				PlUpperBody.gameObject.SetActive((bool) false);
				StartCoroutine_Auto(delayExit());
			}
		}
		if(inCar == ol)
		{
			RaycastHit hit = (RaycastHit) new RaycastHit();
			if(Physics.Raycast(((Component)this).transform.position, -Vector3.up, out hit, (float) 100))
			{
				// Puts the shadow 0.1 units above the ground hit straight below; if nothing is hit
				// within 100 units, it keeps its old position.
				float yv = (float) (-hit.distance) + .1f;
				Vector3 shadowPos = (Vector3) dropshadow.transform.localPosition;
				shadowPos.y = yv;
				dropshadow.transform.localPosition = shadowPos;
			}
			Vector3 az = (Vector3) character.velocity;
			Vector3 v = (Vector3) az;
			// Only horizontal speed picks the gait, so falling alone does not play walk or run.
			v.y = 0;
			float magnitude = (float) v.magnitude;
			float up = (float) Vector3.Dot(thisTransform.up, az);
			if((bool) character.isGrounded == (bool) false)
			{
				// Counts as a jump only when airborne and rising faster than 2 units/s along the
				// horse's up axis.
				if(up > ((int) minUpwardSpeed))
				{
					jumping = (bool) true;
					BtnGuardScr.guarded = (int) 0;
				}
			}
			if(magnitude > 0)
			{
				// The hidden player object is carried with the horse so that it appears there on
				// dismount.
				player.transform.position = (Vector3) ((Component)this).transform.position;
				float a = (float) Vector3.Dot(thisTransform.forward, v);
				// A forward speed above 9 switches to the run clip. For example, at a = 22 the run
				// animation speed is 0.3 + 22/11 = 2.3.
				if(a > 9)
				{
					((Component)this).GetComponent<AudioSource>().clip = (AudioClip) RunSnd;
					if((bool) ((Component)this).GetComponent<AudioSource>().isPlaying == (bool) false)
					{
						((Component)this).GetComponent<AudioSource>().Play();
					}
					// With stratk above 0 on the ground, the run uses the frun001 clip at the same
					// speed formula.
					if((int) BtnShoot.stratk > 0 && (bool) character.isGrounded)
					{
						((Component)this).GetComponent<AudioSource>().pitch = Mathf.Abs((float) ((float) magnitude / 30)) + .3f;
						animationTarget.CrossFade("frun001");
						animationTarget["frun001"].speed = .3f + (float) ((float) a / 11);
					}
					else
					{
						((Component)this).GetComponent<AudioSource>().pitch = Mathf.Abs((float) ((float) magnitude / 30)) + .3f;
						animationTarget.CrossFade("rrun001");
						animationTarget["rrun001"].speed = .3f + (float) ((float) a / 11);
					}
				}
				else
				{
					((Component)this).GetComponent<AudioSource>().clip = (AudioClip) WalkSnd;
					if((bool) ((Component)this).GetComponent<AudioSource>().isPlaying == (bool) false)
					{
						((Component)this).GetComponent<AudioSource>().Play();
					}
					((Component)this).GetComponent<AudioSource>().pitch = Mathf.Abs((float) ((float) magnitude / 23)) + .3f;
					animationTarget.CrossFade("rwalk001");
					animationTarget["rwalk001"].speed = .3f + (float) ((float) a / 10);
				}
				// Pitch is |speed|/30 + 0.3 when running, or /23 when walking, capped at 1.5; for
				// example, a speed of 45 would give 1.8 and is clamped.
				if(((Component)this).GetComponent<AudioSource>().pitch > 1.5f)
				{
					((Component)this).GetComponent<AudioSource>().pitch = 1.5f;
				}
			}
			else
			{
				if((bool) character.isGrounded)
				{
					if((bool) ((Component)this).GetComponent<AudioSource>().isPlaying)
					{
						((Component)this).GetComponent<AudioSource>().Stop();
					}
					animationTarget.CrossFade("ridle001");
				}
			}
			if(((bool) checkgun) == ol)
			{
				checkgun = (bool) false;
				CheckWeapon();
			}
		}
	}

	public virtual void CheckWeapon ()
	{
		BtnGuardScr.guarded = (int) 0;
	}

	public virtual IEnumerator delayEnter ()
	{
		// The wait lets the temporary mounting figure play out before the horse takes control.
		yield return (object) new WaitForSeconds((float) 0.7f);
		PlUpperBody.gameObject.SetActive((bool) true);
		inCar = (bool) true;
		// Recording this ID stops the horse from despawning by distance after the player leaves
		// it.
		GameInit.lastHorseID = (int) HorseID;
		GameInit.activeHorse = (GameObject) ((Component)this).gameObject;
		((CameraRelativeHorse) ((Component)this).gameObject.GetComponent(typeof(CameraRelativeHorse))).enabled = (bool) true;
		CamSrc.PlinCar = (bool) inCar;
		CamSrc.refrsh = 1;
		BtnRide.atck = (int) 0;
		CamSrc.lockCtrls = (bool) false;
	}

	public virtual IEnumerator delayExit ()
	{
		// inCar is cleared before the wait so that Update stops driving the horse during the
		// dismount.
		inCar = (bool) false;
		animationTarget.Play("ridle001");
		animationTarget["ridle001"].time = .0f;
		yield return (object) new WaitForSeconds((float) 0.7f);
		((GameObject) player.gameObject).tag = "Player";
		((GameObject) ((Component)this).gameObject).tag = "HorseTag";
		player.gameObject.SetActive((bool) true);
		AnimationController.checkgun = (bool) true;
		// The first exit point is used if a 0.6 radius around it touches no collider, then the
		// second one; otherwise the player is put 2 up and 2 forward on world z.
		Collider[] checkResulta = (Collider[]) Physics.OverlapSphere(((Component) ((Component)this).transform.Find((string) "PlCarExit")).transform.position, (float) .6f);
		if(checkResulta.Length == 0)
		{
			player.transform.localPosition = (Vector3) ((Component) ((Component)this).transform.Find((string) "PlCarExit")).transform.position;
			float exitRotY = (float) ((Component) ((Component)this).transform.Find((string) "PlCarExit")).transform.rotation.eulerAngles.y;
			Quaternion currentRot = player.transform.rotation;
			Quaternion newRot = currentRot;
			newRot.eulerAngles = new Vector3(currentRot.eulerAngles.x, exitRotY, currentRot.eulerAngles.z);
			player.transform.rotation = newRot;
		}
		else
		{
			Collider[] checkResultb = (Collider[]) Physics.OverlapSphere(((Component) ((Component)this).transform.Find((string) "PlCarExitB")).transform.position, (float) .6f);
			if(checkResultb.Length == 0)
			{
				player.transform.localPosition = (Vector3) ((Component) ((Component)this).transform.Find((string) "PlCarExitB")).transform.position;
				float exitRotY = (float) ((Component) ((Component)this).transform.Find((string) "PlCarExitB")).transform.rotation.eulerAngles.y;
				Quaternion currentRot = player.transform.rotation;
				Quaternion newRot = currentRot;
				newRot.eulerAngles = new Vector3(currentRot.eulerAngles.x, exitRotY, currentRot.eulerAngles.z);
				player.transform.rotation = newRot;
			}
			else
			{
				player.transform.localPosition = (Vector3) new Vector3(((Component)this).transform.position.x, ((Component)this).transform.position.y + 2, ((Component)this).transform.position.z + 2);
				float horseRotY = (float) ((Component)this).transform.rotation.eulerAngles.y;
				Quaternion currentRot = player.transform.rotation;
				Quaternion newRot = currentRot;
				newRot.eulerAngles = new Vector3(currentRot.eulerAngles.x, horseRotY, currentRot.eulerAngles.z);
				player.transform.rotation = newRot;
			}
		}
		animationTarget.Stop();
		((CameraRelativeHorse) ((Component)this).gameObject.GetComponent(typeof(CameraRelativeHorse))).enabled = (bool) false;
		CamSrc.PlinCar = (bool) false;
		CamSrc.carbtn = (int) 0;
		CamSrc.carlftrit = (int) 0;
		CamSrc.refrsh = 1;
		BtnRide.atck = (int) 0;
		CamSrc.lockCtrls = (bool) false;
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
