/*
 * Drives a CharacterController-based player each frame. It keeps a drop shadow on the ground,
 * handles death, and picks or taps an enemy target, marking it with a cross. It chooses idle, run,
 * walk, strafe, jump, cover and hit animations from the measured velocity. Shooting and bomb
 * throwing read static flags set by button scripts (BtnShoot.stratk, BtnBombScr.throwbmb), spend
 * ammo counters on SaveLoadScript and spawn effect prefabs at a camera-aligned raycast hit.
 * CheckWeapon shows the model for GameInit.selgun and runs whenever selection or ammo changes,
 * while trigger callbacks shrink the collider inside Cover triggers and apply explosion damage.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AnimationController : MonoBehaviour {

	public Animation animationTarget;
	public GameObject BloodPrtcl;
	public GameObject Bullethole;
	public GameObject ShotPrtclPrf;
	public GameObject targetCrossPref;
	public GameObject gunsBelt;
	public Rigidbody GunshotA;
	public Rigidbody GunshotB;
	public Rigidbody GunshotC;
	public Rigidbody GunshotD;
	public Rigidbody GunshotE;
	public Rigidbody TntPref;
	public AudioClip WalkSnd;
	/// <summary>
	/// Cooldown between throws. A throw sets it to 5 and it drains at 4 per second, so further
	/// throws and shots wait until it drops below 1, about one second later.
	/// </summary>
	private float throwdelay=0f;

	private CharacterController character;
	private Transform thisTransform ;
	private bool jumping = false;
	/// <summary>
	/// Speed along the local up axis that an ungrounded character must exceed to count as jumping.
	/// </summary>
	private int minUpwardSpeed = 2;
	private GameObject dropshadow;
	/// <summary>
	/// Alternates between 1 and 2 so dual-barrel weapons flash from ShootingPoint and
	/// ShootingPointB in turn.
	/// </summary>
	private int shootgun=1;
	/// <summary>
	/// Refire cooldown in seconds. A shot needs it below 0, each weapon reloads it with its own
	/// interval, and it stops decreasing at -0.1.
	/// </summary>
	private float shootdelay=0;
	/// <summary>
	/// True while in a Cover trigger. The collider is then 1.5 high centred at y 0 instead of 3
	/// high centred at 0.75.
	/// </summary>
	private bool oncover = false;

	/// <summary>
	/// Shared current enemy target. While it is null, shots aim along the camera only.
	/// </summary>
	[System.NonSerialized]public static GameObject mytarget;
	/// <summary>
	/// Shared hit timer that counts down every frame. Above 1 it plays the hit clip, and locomotion
	/// animations wait until it is below 1. It is reset to 0 when the hit clip reaches 80%.
	/// </summary>
	[System.NonSerialized]public static float getshit=0;
    public GameObject PlUpperBody; 
    public GameObject PlGun; 
    public GameObject PlGunUzi; 
    public GameObject PlGunAk; 
    public GameObject PlGunB; 
    public GameObject PlGunC;
 	public GameObject deadPref;
	private bool isDead = false;
	/// <summary>
	/// Set to 3 on firing and drained at 2 per second. The standing collider is forced while it
	/// exceeds 2.9, about the first 0.05 s.
	/// </summary>
	[System.NonSerialized]public static float shootTime=0f;
	/// <summary>
	/// Request flag: when it is set, the next Update clears it and refreshes the weapon models.
	/// </summary>
	[System.NonSerialized]public static bool checkgun=false;

	private GameObject mainCam;


 	public void Start (){
		// Update dereferences both the controller and the child named Shadow, so that child must
		// exist.
		character = GetComponent(typeof(CharacterController)) as CharacterController;
		thisTransform = transform;
		dropshadow = transform.Find("Shadow").gameObject;
		shootTime=0f;

		// Idle and run loop and jump plays once. Walk and run speeds set here are overwritten from
		// velocity while moving.
		animationTarget["idle001"].wrapMode = WrapMode.Loop;
		animationTarget["run001"].wrapMode = WrapMode.Loop;
		animationTarget["jump001"].wrapMode = WrapMode.Once;
		animationTarget["jump001"].speed = 0.8f;
		animationTarget["walk001"].speed = 0.6f;
		animationTarget["run001"].speed = 1.6f;

	}

	public void OnEndGame(){
		enabled = false;
	}

	public void OnEnable(){
	}

	public void Update () {

 		 RaycastHit shadowhit = new RaycastHit();
        // Casts down up to 100 units and sets the shadow's local y to minus the hit distance plus
        // 0.1. For example, 2.5 above ground gives -2.4. With no hit, the shadow stays where it
        // was.
        if (Physics.Raycast(transform.position, -Vector3.up, out shadowhit,100)){
			dropshadow.transform.localPosition = new Vector3 (dropshadow.transform.localPosition.x,-shadowhit.distance+0.1f,dropshadow.transform.localPosition.z);
		} 

		// Falling below y -10 puts the player back at height 10, keeping x and z.
		if (transform.position.y<-10){
			transform.position = new Vector3 (transform.position.x,10,transform.position.z);
		}

		// Death runs once: health is clamped to 0, the dead prefab spawns at the same pose, the
		// camera is flagged to refresh, and this object is deactivated so Update stops.
		if (GameInit.Health<1){
			if (!isDead){
				isDead=true;
				GameInit.Health=0;
				Instantiate(deadPref, transform.position,transform.rotation);
				CamSrc.refrsh=1;
				gameObject.SetActive(false);
			}
		}

		// Looked up by name every frame. Its forward and yaw aim shots and throws, so it must
		// exist.
		mainCam = GameObject.Find("CameraPivot");

        GameObject[] targets = GameObject.FindGameObjectsWithTag("Enemy"); 
        GameObject closestTarget = null;
        int distance = 20;
		Vector3 position = transform.position;
		Vector3 forward = mainCam.transform.forward;
        GameObject dtargcross = null;
        GameObject instcross = null;

		// Auto-targeting runs only when no target is held. Each enemy nearer than the running
		// distance (starting at 20, truncated to int) becomes the candidate. It is kept as the
		// target if it lies within 80 degrees of the camera forward, and otherwise the target is
		// cleared, so the last closer enemy in array order decides.
		if (mytarget == null){
	        foreach(GameObject target in targets) { 
	            Vector3 diff = (target.transform.position - position); 
	            float curDistance = Vector3.Distance(transform.position, target.transform.position); 
				if (curDistance <distance) { 
	                distance = (int) curDistance; 
	                closestTarget = target;
					float curAngle = Vector3.Angle(diff,forward);
					if(curAngle < 80) {
	                    mytarget = closestTarget; 
	                } else {mytarget = null;}
	            } 
	        }
	    } else {
			// A held target is dropped once it is more than 60 units away.
			float chekdist = Vector3.Distance(transform.position, mytarget.transform.position);
			if (chekdist>60){mytarget = null;}
		}

        // A new touch casts a 30-unit ray from the pointer position. Hitting an Enemy collider
        // makes it the target and parents the single TargetCross, or a new one if none exists, 2
        // units above it.
        for(int a = 0; a < Input.touchCount; a++){

			if(Input.GetTouch(a).phase == TouchPhase.Began){
    			Ray mouseray = Camera.main.ScreenPointToRay(Input.mousePosition);
	            RaycastHit hit = new RaycastHit();
	            if (Physics.Raycast(mouseray.origin, mouseray.direction, out hit,30)){
					if(hit.collider.tag=="Enemy"){

        			mytarget = hit.collider.gameObject;
        			dtargcross = GameObject.FindGameObjectWithTag("TargetCross");	
			        if (dtargcross !=null){ 
						dtargcross.transform.parent = mytarget.transform;
						dtargcross.transform.localPosition = new Vector3 (0,2,0);
        			} else {
        				instcross = Instantiate(targetCrossPref, mytarget.transform.position, Quaternion.identity)as GameObject;
						instcross.transform.parent = mytarget.transform;
						instcross.transform.localPosition = new Vector3 (0,2,0);
					}
	            } 
		    }
		}
		}

       // Same selection as for touches, driven by the left mouse button.
       if(Input.GetMouseButtonDown(0)){
			Ray mouseray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(mouseray.origin, mouseray.direction, out hit,30)){
				if(hit.collider.tag=="Enemy"){

        			mytarget = hit.collider.gameObject;
        			dtargcross = GameObject.FindGameObjectWithTag("TargetCross");	
			        if (dtargcross !=null){ 
						dtargcross.transform.parent = mytarget.transform;
						dtargcross.transform.localPosition = new Vector3 (0,2,0);
        			} else {
        				instcross = Instantiate(targetCrossPref, mytarget.transform.position, Quaternion.identity)as GameObject;
						instcross.transform.parent = mytarget.transform;
						instcross.transform.localPosition = new Vector3 (0,2,0);
					}
	            } 
		    }
		} 

		shootTime-=2*Time.deltaTime;

		getshit-=Time.deltaTime; 

		// Decreasing stops at -0.1, so the cooldown cannot run far negative.
		if (shootdelay>-0.1f)shootdelay-=Time.deltaTime;

		// Restores the standing collider just after firing. The same height-and-centre reset
		// appears wherever cover ends.
		if (shootTime>2.9f){
			oncover = false;
			character.height=3;
			character.center = new Vector3(character.center.x,0.75f,character.center.z);
		}

		Vector3 chVel = character.velocity;
		Vector3 planeVelocity = chVel;
		planeVelocity.y = 0;

		float currentMaxVel = planeVelocity.magnitude;

		// Above 2 while airborne marks a jump and clears the attack and guard flags.
		float upwardsSpeed = Vector3.Dot (thisTransform.up, chVel);

		if (throwdelay>0)throwdelay-=4*Time.deltaTime;

		if (!character.isGrounded && (upwardsSpeed > minUpwardSpeed)) {
			jumping = true;
            BtnRide.atck=0;
            BtnGuardScr.guarded=0;
		}

		// While the jump clip plays, attack and guard stay cleared once it passes 32%. After it
		// ends, landing picks idle or run from horizontal speed unless a hit is pending, and
		// staying in the air replays the jump.
		if (animationTarget.IsPlaying("jump001")) {
			if(animationTarget["jump001"].normalizedTime>=0.32f){
				BtnRide.atck=0;
	            BtnGuardScr.guarded=0;
			}
		}else if(jumping) {

			if(character.isGrounded){
				animationTarget.Stop("jump001");
				if (getshit<1){
					if (currentMaxVel == 0){
						animationTarget.Play("idle001");
					} else {
						animationTarget.Play("run001");
					}
				} 
				jumping=false;
			} else {
				animationTarget.Play("jump001");
				BtnRide.atck=0;
                BtnGuardScr.guarded=0;
			}

			oncover = false;
			character.height=3;
			character.center = new Vector3(character.center.x,0.75f,character.center.z);

		} else if (currentMaxVel !=0) {

			// Horizontal velocity is split into forward and sideways parts, and the larger
			// magnitude chooses between run/walk and strafe.
			float ForwardSpeed = Vector3.Dot (thisTransform.forward, planeVelocity);
			float SideSpeed = Vector3.Dot (thisTransform.right, planeVelocity);

			oncover = false;
			character.height=3;
			character.center = new Vector3(character.center.x,0.75f,character.center.z);

			if (getshit<1){

				if (Mathf.Abs(ForwardSpeed)>Mathf.Abs(SideSpeed)){
					// Above 6 forward it runs, otherwise it walks. Clip speed is 0.3 plus a tenth
					// of forward speed, so 8 gives 1.1, and run pitch is 8 / 13 + 0.3 ≈ 0.92.
					if (ForwardSpeed>6 ){

						GetComponent<AudioSource>().pitch = Mathf.Abs(currentMaxVel/13)+0.3f;
						animationTarget["run001"].speed = 0.3f+ForwardSpeed/10;
						animationTarget.CrossFade("run001");
					} else {

						GetComponent<AudioSource>().pitch = Mathf.Abs(currentMaxVel/10)+0.4f;
						animationTarget["walk001"].speed = 0.3f+ForwardSpeed/10;
						animationTarget.CrossFade("walk001");
						animationTarget.Stop("punch1001");
						animationTarget.Stop("punch2001");
					}
				} else {	
					// Strafing needs more than 4 units per second sideways. Slower sideways motion
					// keeps the current animation.
					if (SideSpeed>4 ){
						animationTarget.CrossFade("swalkr001");  
					} else if (SideSpeed<-4 ){
						animationTarget.CrossFade("swalkl001");  
					} 
				}

				GetComponent<AudioSource>().clip = WalkSnd ;
				if (!GetComponent<AudioSource>().isPlaying)GetComponent<AudioSource>().Play();
			}
		} else {
			// Standing on ground, the character shows the cover pose inside a Cover trigger.
			// Otherwise it idles with footsteps stopped, unless a hit is pending or guarding is
			// active. In the air nothing changes here.
			if (character.isGrounded)
			if (oncover == true){
				animationTarget.CrossFade("cover001");
			} else if (getshit<1 && BtnGuardScr.guarded==0) {
				if (GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Stop();
				animationTarget.CrossFade("idle001");
			}
		}

		// Guarding refreshes the weapon models each frame. CheckWeapon also resets guarded to 0
		// for selgun 0–3, 5 and 6.
		if (BtnGuardScr.guarded>0){ 
			CheckWeapon();
		}

        if(checkgun==true){
            checkgun=false;
            CheckWeapon();
        }
 
		// A throw needs the bomb flag, ground contact, bomb ammo and a throw cooldown below 1. The
		// body turns to camera yaw, the guns are hidden and the bare upper body is shown, and the
		// coroutine spawns the bomb 0.3 s later.
		if (BtnBombScr.throwbmb >0 && character.isGrounded && SaveLoadScript.gunammod>0 && throwdelay <1){
			throwdelay=5;
 			float camangleY = mainCam.transform.rotation.eulerAngles.y;
			Quaternion targetRotat  = transform.rotation;
			Vector3 euler = targetRotat.eulerAngles;  
			euler.y = camangleY;
			targetRotat.eulerAngles = euler;
			transform.rotation = targetRotat;
 			PlUpperBody.gameObject.SetActive(true);
			PlGun.gameObject.SetActive(false);
			PlGunUzi.gameObject.SetActive(false);
			PlGunAk.gameObject.SetActive(false);
			PlGunB.gameObject.SetActive(false);
			PlGunC.gameObject.SetActive(false);
			animationTarget.Play("throw001");

			BtnBombScr.throwbmb = 0;
			StartCoroutine( ThrowBomb() );
			SaveLoadScript.gunammod--;
		}

		// Inside a house the weapon models are refreshed every frame.
		if (GameInit.inHouse ==true){
			CheckWeapon();
		}

		// Firing needs the shoot flag, ground contact and a throw cooldown below 1. Without a
		// target, the body turns to camera yaw. With one, the camera pivot turns toward it and the
		// body takes its yaw; the Slerp factor is clamped to 1 below 100 fps, so the turn
		// completes in one frame.
		if (BtnShoot.stratk >0 && throwdelay <1 && character.isGrounded){
			if (mytarget==null){
				CamSrc.locktimer =0;
				float camangleY = mainCam.transform.rotation.eulerAngles.y;
				Quaternion targetRotat  = transform.rotation;
				Vector3 euler = targetRotat.eulerAngles;  
				euler.y = camangleY;
				targetRotat.eulerAngles = euler;
				transform.rotation = targetRotat;
				oncover = false;
				character.height=3;
				shootTime =3f;
				character.center = new Vector3(character.center.x,0.75f,character.center.z);

			} else {

				var relativePos = mytarget.transform.position - transform.position;
     			CamSrc.locktimer =5;
				shootTime =3f;

				oncover = false;
				character.height=3;
				character.center = new Vector3(character.center.x,0.75f,character.center.z);

        		mainCam.transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(relativePos),100*Time.deltaTime);
				float camangleY = mainCam.transform.rotation.eulerAngles.y;
				Quaternion targetRotat  = transform.rotation;
				Vector3 euler = targetRotat.eulerAngles;  
				euler.y = camangleY;
				targetRotat.eulerAngles = euler;
				transform.rotation = targetRotat;

		        dtargcross = GameObject.FindGameObjectWithTag("TargetCross");	
		        if (dtargcross !=null){ 
					dtargcross.transform.parent = mytarget.transform;
					dtargcross.transform.localPosition = new Vector3 (0,2,0);
    			} else {
    				instcross = Instantiate(targetCrossPref, mytarget.transform.position, Quaternion.identity)as GameObject;
					instcross.transform.parent = mytarget.transform;
					instcross.transform.localPosition = new Vector3 (0,2,0);
				}

        	}

		    // The ray starts 1 unit above the player origin along the camera forward with no range
		    // limit. If it hits nothing, no shot fires and no ammo is spent.
		    if (shootdelay<0){

				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(new Vector3(transform.position.x,transform.position.y+1,transform.position.z),
					mainCam.transform.forward, out hit)){

					 Quaternion worldrot = mainCam.transform.rotation;

					 // Each selgun value has its own prefab, ammo counter and delay: 1 → 0.46 s, 2
					 // → 0.9, 3 → 0.6, 5 → 0.4, 6 → 0.32. Bullet holes go only on Untagged
					 // colliders without a rigidbody. When ammo is empty, selgun becomes 0, the
					 // weapon flag is cleared and the models are refreshed.
					 if (GameInit.selgun==1){
						if(SaveLoadScript.gunammoa >0){
					 		Instantiate(GunshotA, hit.point, worldrot);
						    if (hit.collider.tag=="Untagged" && hit.collider.attachedRigidbody == null)  Instantiate(Bullethole, hit.point, worldrot); 

							  // The flash position alternates between two points, but its rotation
							  // comes from the object found by the name ShootingPoint.
							  if (shootgun==1)  {
								 Instantiate(ShotPrtclPrf,
								       transform.Find("ShootingPoint").transform.position, 
								       GameObject.Find("ShootingPoint").transform.rotation);
								shootgun=2;
							  } else {
								 Instantiate(ShotPrtclPrf,
								       transform.Find("ShootingPointB").transform.position, 
								       GameObject.Find("ShootingPoint").transform.rotation);
								shootgun=1;
							  }
							SaveLoadScript.gunammoa--;
							shootdelay=0.46f;
						} else {
							GameInit.selgun=0;
							SaveLoadScript.guna=0;
							CheckWeapon();
						}
					} 

					 if (GameInit.selgun==2){
						if(SaveLoadScript.gunammob>0){
					 		Instantiate(GunshotB, hit.point, worldrot);
						    if (hit.collider.tag=="Untagged" && hit.collider.attachedRigidbody == null) 
						    	Instantiate(Bullethole, hit.point, worldrot);

						    // Single-barrel weapon: one flash at ShootingPointC.
						    Instantiate(ShotPrtclPrf,
								        transform.Find("ShootingPointC").transform.position, 
								        GameObject.Find("ShootingPoint").transform.rotation);

						 	SaveLoadScript.gunammob--;
							shootdelay=0.9f;
						} else {
							GameInit.selgun=0;
							SaveLoadScript.gunb=0;
							CheckWeapon();
						}
					} 

	  				if (GameInit.selgun==3){
						if(SaveLoadScript.gunammoc >0){
					 		Instantiate(GunshotC, hit.point, worldrot);
						    if (hit.collider.tag=="Untagged" && hit.collider.attachedRigidbody == null) 
						    	Instantiate(Bullethole, hit.point, worldrot);

						    Instantiate(ShotPrtclPrf,
								        transform.Find("ShootingPointC").transform.position, 
								        GameObject.Find("ShootingPoint").transform.rotation);

						 	SaveLoadScript.gunammoc--;
							shootdelay=0.6f;
						} else {
							GameInit.selgun=0;
							SaveLoadScript.gunc=0;
							CheckWeapon();
						}
					} 

					if (GameInit.selgun==5){
						if(SaveLoadScript.gunammoe >0){
					 		Instantiate(GunshotD, hit.point, worldrot);
						    if (hit.collider.tag=="Untagged" && hit.collider.attachedRigidbody == null) Instantiate(Bullethole, hit.point, worldrot); 

							  if (shootgun==1)  {
								 Instantiate(ShotPrtclPrf,
								       transform.Find("ShootingPoint").transform.position, 
								       GameObject.Find("ShootingPoint").transform.rotation);
								shootgun=2;
							  } else {
								 Instantiate(ShotPrtclPrf,
								       transform.Find("ShootingPointB").transform.position, 
								       GameObject.Find("ShootingPoint").transform.rotation);
								shootgun=1;
							  }
							SaveLoadScript.gunammoe--;
							shootdelay=0.4f;
						} else {
							GameInit.selgun=0;
							SaveLoadScript.gune=0;
							CheckWeapon();
						}
					} 

					if (GameInit.selgun==6){
						if(SaveLoadScript.gunammof >0){
					 		Instantiate(GunshotE, hit.point, worldrot);
						    if (hit.collider.tag=="Untagged" && hit.collider.attachedRigidbody == null) Instantiate(Bullethole, hit.point, worldrot); 

							  if (shootgun==1)  {
								 Instantiate(ShotPrtclPrf,
								       transform.Find("ShootingPoint").transform.position, 
								       GameObject.Find("ShootingPoint").transform.rotation);
								shootgun=2;
							  } else {
								 Instantiate(ShotPrtclPrf,
								       transform.Find("ShootingPointB").transform.position, 
								       GameObject.Find("ShootingPoint").transform.rotation);
								shootgun=1;
							  }
							SaveLoadScript.gunammof--;
							shootdelay=0.32f;
						} else {
							GameInit.selgun=0;
							SaveLoadScript.gunf=0;
							CheckWeapon();
						}
					}
				}
			}
		}

		// Locked controls clear every button flag and force idle, overriding the animation chosen
		// earlier this frame.
		if (CamSrc.lockCtrls==true){
			BtnRide.atck =0;
			ButtonJumpScript.jumping =0;
			BtnBombScr.throwbmb = 0;		
			BtnGuardScr.guarded = 0;
			animationTarget.Stop();
			animationTarget.Play("idle001");
		}

		// The hit clip plays while getshit exceeds 1. At 80% it is stopped and getshit is zeroed.
		if (getshit>1){
			animationTarget.Play("hit001");
		}
		if (animationTarget.IsPlaying("hit001")){
			if (animationTarget["hit001"].normalizedTime>=0.8f){
				animationTarget.Stop("hit001");
				getshit=0;
			}
		} 
	}

	/// <summary>
	/// Clears guarding and waits 0.3 s. It then spawns the bomb at ShootingBomb, launches it 7 up
	/// and 8 forward in the player's local space, and restores the weapon models hidden at throw
	/// start.
	/// </summary>
	public IEnumerator ThrowBomb(){
			BtnGuardScr.guarded = 0;
			yield return new WaitForSeconds(0.3f);
			Rigidbody clonetnt = null;
			clonetnt = Instantiate(TntPref, GameObject.Find("ShootingBomb").transform.position, 
				GameObject.Find("ShootingBomb").transform.rotation) as Rigidbody;
			clonetnt.velocity = transform.TransformDirection(new Vector3(0,7,8));
			CheckWeapon();
	}

	/// <summary>
	/// Shows one model for GameInit.selgun: the bare upper body for 0, or the matching gun
	/// otherwise. The belt is visible for 0, 2 and 3. Each handled value clears guarding, and any
	/// other value such as 4 changes nothing.
	/// </summary>
	public void CheckWeapon(){

		      if (GameInit.selgun==0){
					BtnGuardScr.guarded=0;
					PlUpperBody.gameObject.SetActive(true);
					gunsBelt.gameObject.SetActive(true);
					PlGun.gameObject.SetActive(false);
					PlGunUzi.gameObject.SetActive(false);
					PlGunAk.gameObject.SetActive(false);
					PlGunB.gameObject.SetActive(false);
					PlGunC.gameObject.SetActive(false);
		      }

		      if (GameInit.selgun==1){
					BtnGuardScr.guarded=0;
					PlUpperBody.gameObject.SetActive(false);
					gunsBelt.gameObject.SetActive(false);
					PlGun.gameObject.SetActive(true);
					PlGunUzi.gameObject.SetActive(false);
					PlGunAk.gameObject.SetActive(false);
					PlGunB.gameObject.SetActive(false);
					PlGunC.gameObject.SetActive(false);
		      }

		      if (GameInit.selgun==2){
					BtnGuardScr.guarded=0;
					PlUpperBody.gameObject.SetActive(false);
					gunsBelt.gameObject.SetActive(true);
					PlGun.gameObject.SetActive(false);
					PlGunUzi.gameObject.SetActive(true);
					PlGunAk.gameObject.SetActive(false);
					PlGunB.gameObject.SetActive(false);
					PlGunC.gameObject.SetActive(false);
		      }

		      if (GameInit.selgun==3){
					BtnGuardScr.guarded=0;
					PlUpperBody.gameObject.SetActive(false);
					gunsBelt.gameObject.SetActive(true);
					PlGun.gameObject.SetActive(false);
					PlGunUzi.gameObject.SetActive(false);
					PlGunAk.gameObject.SetActive(true);
					PlGunB.gameObject.SetActive(false);
					PlGunC.gameObject.SetActive(false);
		      }

		      if (GameInit.selgun==5){
					BtnGuardScr.guarded=0;
					PlUpperBody.gameObject.SetActive(false);
					gunsBelt.gameObject.SetActive(false);
					PlGun.gameObject.SetActive(false);
					PlGunUzi.gameObject.SetActive(false);
					PlGunAk.gameObject.SetActive(false);
					PlGunB.gameObject.SetActive(true);
					PlGunC.gameObject.SetActive(false);
		      }

		      if (GameInit.selgun==6){
					BtnGuardScr.guarded=0;
					PlUpperBody.gameObject.SetActive(false);
					gunsBelt.gameObject.SetActive(false);
					PlGun.gameObject.SetActive(false);
					PlGunUzi.gameObject.SetActive(false);
					PlGunAk.gameObject.SetActive(false);
					PlGunB.gameObject.SetActive(false);
					PlGunC.gameObject.SetActive(true);
		      }
	}


	 public void OnTriggerEnter (Collider otherObj){
 		// Each entry into an ExplosionTag trigger costs 40 health, and Update handles death below
 		// 1.
 		if (otherObj.tag=="ExplosionTag"){GameInit.Health-=40;}
 	}

	 public void OnTriggerStay (Collider otherObj) {
		// Crouches once per stay while oncover is false. Movement in Update clears oncover, so the
		// next stay frame crouches again.
		if (otherObj.tag=="Cover"){
			if (oncover!=true){
				oncover = true;
				character.height=1.5f;
				character.center = new Vector3(character.center.x,0,character.center.z);
			}
 		} 
 	}

	 public void OnTriggerExit (Collider otherObj) {
		// Leaving cover restores the standing collider only if it was crouched.
		if (otherObj.tag=="Cover"){
			if (oncover==true){
			oncover = false;
			character.height=3;
			character.center = new Vector3(character.center.x,0.75f,character.center.z);
			}
		} 
	}

	 public void Main () {}


}
