/*
 * Drives a boss enemy that idles and turns at random until the tagged player comes within 30
 * units, then approaches, dodges, takes cover and fires projectiles, and loads the next scene when
 * its health runs out. Update does nearly all of this each frame: it reads the distance to the
 * player and counts down the actime, atkdelay and rolldelay timers. InvokeRepeating calls
 * SpawnEnemies to place helpers around the start point in waves, and OnDamage lowers health.
 * Shared GameInit statics carry the map blip, the boss health bar, the spawned enemy count and
 * on-screen messages.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BossScr : MonoBehaviour
{
	private GameObject player;
	public float speed = 6.0F;
	public float range = 10.0F;
	public float hitRange = 5.0F;
	/// <summary>
	/// Acts as the boss's health: OnDamage subtracts from it, values below 75 and 45 can start the
	/// second and third waves, and a value below 1 ends the fight.
	/// </summary>
	public float enemyDamage = 100.0F;
	public float rotationSpeed = 5.0F;
	/// <summary>
	/// Sets how many waves happen: at 1 none spawn, at 2 the first two, and at 3 or more all three.
	/// </summary>
	public int difficulty = 1;
	
	public GameObject HitSprkPrcl;
	public GameObject BloodPrtcl;
	public Rigidbody GunShot;
	public GameObject DeadMan;
	public GameObject myShield;
	public GameObject CopUpperBody;
	public GameObject CopWithGun;

	/// <summary>
	/// action, actime and rotation drive the idle behaviour used while the player is 30 or more
	/// units away.
	/// </summary>
	private int action;
	private float actime = 10F;
	/// <summary>
	/// Counts down while the player is within hitRange; from 3.8 down to 1 the boss rolls sideways,
	/// and the boss can only be damaged while this is above 3.8.
	/// </summary>
	private float rolldelay = 10F;
	private int rolldir;
	private int rotation;
	/// <summary>
	/// Counts down at twice real time while the player is within 30 units; a shot fires when it
	/// drops below 1, and cover can only be taken while it is below 4.
	/// </summary>
	private float atkdelay = 5F;
	private int nextspot;
	private bool oncover;
	private GameObject shootpoint;
	
	public Animation animationTarget;
	private int bosshide = 0;
	/// <summary>
	/// Number of spawn waves started so far, 0 to 3; each wave check needs the previous wave
	/// number, so waves always start in order.
	/// </summary>
	private int wave;
	public GameObject[] enemies;

	/// <summary>
	/// Start position of the boss, used as the centre for spawned enemies so they appear around
	/// where it began, not where it has moved.
	/// </summary>
	Vector3 enemySpot;
 
	public void Start()
	{
		enemySpot=transform.position;
		player=GameObject.FindGameObjectWithTag("Player");
		// Needs a child named ShootingPointA; if Find returns null, the .gameObject access throws.
		shootpoint=transform.Find("ShootingPointA").gameObject;
		rotation=(Random.Range(0,350));
		rolldelay=(Random.Range(10,50));
		rolldir=(Random.Range(0,2));
		transform.Rotate(0,rotation,0);
		animationTarget["walk001"].speed = 0.7F;
		animationTarget["run001"].speed = 1.6F;
		atkdelay=Random.Range(3,5);
		// Publishes the boss position to the map blip; the death branch in Update moves the blip
		// to 9999.
		GameInit.wantedMapBlipX=transform.position.x;
		GameInit.wantedMapBlipY=transform.position.z;
	}
	/// <summary>
	/// Called every 0.5 seconds by InvokeRepeating. nextspot cycles 1, 2, 3, 0, placing an enemy 35
	/// units along +x, +z, -x, then -z from enemySpot. Once GameInit.spawnedEnemies reaches 4, the
	/// next call cancels all invokes on this component, which ends the wave.
	/// </summary>
	public void SpawnEnemies()
	{
		nextspot++;
		if(nextspot>3)nextspot=0;

		if(GameInit.spawnedEnemies<4){
			if(nextspot==0)Instantiate(enemies[Random.Range(0,1)],new Vector3(enemySpot.x,enemySpot.y,enemySpot.z-35.0f),Quaternion.identity);
			if(nextspot==1)Instantiate(enemies[Random.Range(0,1)],new Vector3(enemySpot.x+35.0f,enemySpot.y,enemySpot.z),Quaternion.identity);
			if(nextspot==2)Instantiate(enemies[Random.Range(0,1)],new Vector3(enemySpot.x,enemySpot.y,enemySpot.z+35.0f),Quaternion.identity);
			if(nextspot==3)Instantiate(enemies[Random.Range(0,1)],new Vector3(enemySpot.x-35.0f,enemySpot.y,enemySpot.z),Quaternion.identity);
		}else{CancelInvoke();}
	}
 
	public void Update()
	{
		// The shield stays up while any spawned enemy remains, and OnDamage ignores hits in that
		// state.
		if(GameInit.spawnedEnemies==0){myShield.gameObject.SetActive(false);}else{myShield.gameObject.SetActive(true);}
		// With difficulty 3 and wave 1, dropping from 80 to 70 health starts wave 2 here. Wave 3
		// needs wave 2 to have started first.
		if(enemyDamage<75 && wave==1 && difficulty>1){
			wave=2;
			InvokeRepeating("SpawnEnemies", 0.5f, 0.5f);
			GameInit.MsgTxtB="Defeat the remaining\n<color=red>enemies</color> first";
			GameInit.ShowMsgB=true;
		}
		if(enemyDamage<45 && wave==2 && difficulty>2){
			wave=3;
			InvokeRepeating("SpawnEnemies", 0.5f, 0.5f);
			GameInit.MsgTxtB="Defeat the remaining\n<color=red>enemies</color> first";
			GameInit.ShowMsgB=true;
		}
		 
		// On death the blip is moved off the map, a DeadMan object is spawned and the mission flag
		// is cleared. Missions below 10 then return to BattleScene, and the others load the
		// ending.
		if(enemyDamage<1){

			GameInit.wantedMapBlipX=9999;
			GameInit.wantedMapBlipY=9999;
			
			Instantiate(DeadMan,transform.position,transform.rotation);
			GameInit.MissionStarted = false;
			
			if(SaveLoadScript.actmission<10){
				Application.LoadLevel("BattleScene");
			}else{
				Application.LoadLevel("SceneEnding");
			}
			GameInit.BossHealthbar=0;
			
			Destroy(gameObject);
		}
		// actime only drives idle wandering; it counts down at twice real time.
		actime-=Time.deltaTime*2;
		// A missing player gives distance 0, and the final else branch keeps searching for one.
		float distance=player ? Vector3.Distance(player.transform.position,transform.position) : 0;
		if(player){
		    if(distance<30){

				// The first wave starts the first time the player comes within 30 units.
				if(wave==0 && difficulty>1){
					wave=1;
					InvokeRepeating("SpawnEnemies", 0.5f, 0.5f);
					GameInit.MsgTxtB="Defeat the remaining\n<color=red>enemies</color> first";
					GameInit.ShowMsgB=true;
				}
				
				atkdelay-=Time.deltaTime*2;
				GameInit.BossHealthbar=enemyDamage;
				CopUpperBody.gameObject.SetActive(false);
				CopWithGun.gameObject.SetActive(true);
				// This is started every frame in range; each coroutine refreshes the player
				// reference 0.1 seconds later.
				StartCoroutine (CheckPlayer());
			    // Beyond range but within 30 units the boss only plays the run animation and hides
			    // its health bar. It moves toward the player only between hitRange and range.
			    if(distance>range){
					GameInit.BossHealthbar=0;
			    	animationTarget.CrossFade("run001");
			    }else{
			        if(distance<hitRange){
						
						if(oncover){
					    	animationTarget.CrossFade("cover001");
						}else{
				        	// At 4 per second, a rolldelay of 10 reaches 3.8 after about 1.55
				        	// seconds, and the roll then lasts about 0.7 seconds until the value
				        	// drops below 1.
				        	rolldelay-=Time.deltaTime*4;
				        	if(rolldelay<3.8f){
				        		if(rolldir==1){
							    	animationTarget.Play("rollR001");
							    	transform.Translate(Vector3.left*Time.deltaTime*8.0f);
				        		}else{
							    	animationTarget.Play("rollL001");
							    	transform.Translate(Vector3.right*Time.deltaTime*8.0f);
				        		}
					    	}else{
					    		animationTarget.CrossFade("idle001");
				        	}
				        }
				        if(rolldelay<1){
					    	// Integer Random.Range excludes the upper bound, so the next wait is 8
					    	// to 29.
					    	rolldelay=(Random.Range(8,30));
					    	rolldir=(Random.Range(0,2));
					    	animationTarget.CrossFade("idle001");
				        }
				        
				    	if(atkdelay<1){
				    		oncover=false;
				    		atkdelay=Random.Range(2,8);
				    		// Within 6 units the shooting point is pitched 10 to 39 degrees;
				    		// farther away it is pitched 0 to 9 degrees.
				    		if(distance<6){
					    		int randomx = Random.Range(10,40);
					    		Vector3 temppos=shootpoint.transform.eulerAngles;
					    		temppos.x=randomx;
					    		shootpoint.transform.eulerAngles=temppos;
				    		}else{
					    		int randomx = Random.Range(0,10);
					    		Vector3 temppos=shootpoint.transform.eulerAngles;
					    		temppos.x=randomx;
					    		shootpoint.transform.eulerAngles=temppos;
				    		}
				            Rigidbody instantiatedProjectile;
				            instantiatedProjectile = (Rigidbody)Instantiate(GunShot, shootpoint.transform.position,shootpoint.transform.rotation);
				            // The velocity follows the boss's forward axis, so the pitch only
				            // affects the projectile's spawn rotation.
				            instantiatedProjectile.velocity = transform.TransformDirection( Vector3.forward * 50);
				    	}
				    	
					    // This local hides the rotation field and holds the unit vector toward the
					    // player, which is reused below to back away.
					    var rotation = player.transform.position - transform.position;
					    rotation.Normalize();
						transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.transform.position - transform.position),rotationSpeed * Time.deltaTime);
						// Zeroing pitch and roll keeps the boss upright after the slerp.
						transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,0);
						
				    	// Within 6 units the boss walks backwards away from the player at
				    	// speed/1.2 units per second.
				    	if(distance<6){
				    		oncover=false;
				        	animationTarget.CrossFade("walk001");
						    float dist = speed * Time.deltaTime/1.2f;
						    transform.position = transform.position - rotation*dist;
				    	}
				    	
			        }else{
						// Between hitRange and range the boss moves straight toward the player on
						// the ground plane at speed units per second while turning to face it.
						var rotationb = player.transform.position-transform.position;
						rotationb.Normalize();
						rotationb.y=0;
					    var step = speed * Time.deltaTime;
			            transform.position = transform.position + rotationb*step;
						rotationb.y=0;
						transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(rotationb), rotationSpeed * Time.deltaTime);
						transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,0);
			        	if(distance>=hitRange){
			            	animationTarget.CrossFade("run001");
			        	}
			        }
		    	}
		    }else{
				CopUpperBody.gameObject.SetActive(true);
				CopWithGun.gameObject.SetActive(false);
			    // When actime runs out, a new wait of 7 to 16 is chosen, along with an action of 0
			    // or 1 and a turn of 0 to 349 degrees.
			    if(actime<1F){
			        actime=(2.0f+Random.Range(5,15));
			        action=(Random.Range(0,2));
			    	rotation=(Random.Range(0,350));
			    	transform.Rotate(0,rotation,0);
			    }
			    if(action==0){
			        animationTarget.CrossFade("idle001");
			    }
			    // A positive CamSrc.pedalert forces action 2, which plays neither idle crossfade.
			    if(CamSrc.pedalert>0 && action<2)action=2;
			    if(action==1){
			        animationTarget.CrossFade("idle001");
			    }
		    }
		}else{
		    StartCoroutine (CheckPlayer());
		}
	}

	/// <summary>
	/// Damage only counts while the boss is not rolling (rolldelay above 3.8) and no spawned
	/// enemies remain.
	/// </summary>
	public void OnDamage(int damage)
	{
	    if(rolldelay>3.8f && GameInit.spawnedEnemies==0){
	        enemyDamage-=damage;
	    }
	}
	public IEnumerator CheckPlayer()
	{
	    yield return new WaitForSeconds (0.1f);
	    player=GameObject.FindGameObjectWithTag("Player");
	}
	 /// <summary>
	 /// Cover needs atkdelay below 4, so the boss only hides in the stretch before its next shot;
	 /// firing clears oncover again.
	 /// </summary>
	 public void  OnTriggerStay ( Collider otherObj  ){
		if(otherObj.tag=="Cover" && oncover==false){
			if(atkdelay<4) oncover=true;
		}
	}
	 public void  OnTriggerExit ( Collider otherObj  ){
		if(otherObj.tag=="Cover" && oncover){
			oncover=false;
		}
	}
	
	 /// <summary>
	 /// Collisions between this collider and BadAtk objects are ignored from then on, so those
	 /// objects pass through.
	 /// </summary>
	 public void  OnCollisionEnter ( Collision other  ){
	 	if(other.gameObject.tag=="BadAtk"){
	 		Physics.IgnoreCollision (other.collider, GetComponent<Collider>());
	 	}
	}
}
