/*
 * Drives one enemy each frame from its distance to the Player-tagged object. Beyond 60 units it
 * wanders on random timers; under 60 it shows its armed body and either walks in or, inside
 * hitRange, holds position, takes cover, rolls sideways and fires on a countdown. enemyDamage
 * works as its health: OnDamage lowers it, and once it is below 1 the next Update drops a pickup
 * and a corpse and destroys the object. Trigger callbacks set and clear the cover flag that
 * OnDamage checks, and GameInit.spawnedEnemies goes up in Start and down on death or despawn.
 */
using UnityEngine;

[System.Serializable]
public class BanditScr : MonoBehaviour
{
	private GameObject player;
	public float speed = 6;
	private float range = 60;
	/// <summary>
	/// Inside this distance the enemy stops advancing and fights; Start adds a whole number from 0
	/// to 3, so each enemy's range lies between 14 and 17.
	/// </summary>
	private float hitRange = 14;
	/// <summary>
	/// Serves as hit points: OnDamage subtracts from it, an ExplosionTag trigger sets it to -1, and
	/// Update treats any value below 1 as death.
	/// </summary>
	public float enemyDamage = 10;
	public float rotationSpeed = 5;
	public GameObject gunpickPref;
	public GameObject healthPickPref;
	public GameObject cashPickPref;
	public GameObject HitSprkPrcl;
	public GameObject BloodPrtcl;
	public Rigidbody GunShot;
	public GameObject DeadMan;
	public GameObject CopUpperBody;
	public GameObject CopWithGun;
	private GameObject shootpoint;
	private bool oncover;
	private int action;
	/// <summary>
	/// Wander countdown at 2 per second; when it falls below 1, a new action and heading are
	/// chosen.
	/// </summary>
	private float actime = 10;
	/// <summary>
	/// Fight countdown at 4 per second while out of cover. Below 3.8 the enemy rolls or sidesteps,
	/// below 1 it is reset to 15 to 39, and while it is above 3.8 OnDamage applies damage even in
	/// cover.
	/// </summary>
	private float rolldelay = 10;
	private int rolldir;
	private int rotation;
	private bool walkingFwd;
	/// <summary>
	/// Fire countdown at 2 per second under 60 units. Below 1 the enemy fires and the value resets
	/// to 5 to 11; below 4 it lets the enemy take cover.
	/// </summary>
	private float atkdelay = 5;
	/// <summary>
	/// 0 or 1: a value of 1 plays roll animations and gives a gun on the coin-flip drop, while 0
	/// plays the walk clip and gives cash.
	/// </summary>
	private int canroll;
	private Collider myCollider;
	public Animation animationTarget;
	
	public virtual void Start()
	{
		// Roll side, roll ability, range, facing and timers are all randomized, so enemies spawned
		// together do not act in step.
		player = GameObject.FindGameObjectWithTag("Player");
		shootpoint = transform.Find("ShootingPointA").gameObject;
		rolldelay = Random.Range(10, 50);
		rolldir = Random.Range(0, 2);
		canroll = Random.Range(0, 2);
		hitRange += Random.Range(0, 4);
		myCollider = (Collider)GetComponent("CapsuleCollider");
		rotation = Random.Range(0, 350);
		atkdelay = Random.Range(3, 18);
		transform.Rotate(0, rotation, 0);
		animationTarget["walk001"].speed = 0.7f;
		animationTarget["run001"].speed = 1.6f;
		GameInit.spawnedEnemies += 1;
	}
	
	public virtual void Update()
	{
		// On a coin flip of 0 or 1, the drop is a gun or cash by canroll. Otherwise it is a health
		// pickup when GameInit.Health is under 30, or a gun if not. Pickups appear 0.2 above the
		// enemy.
		if (enemyDamage < 1)
		{
			enemyDamage = 0;
			int deadSucc;
			deadSucc = Random.Range(0, 2);
			if (deadSucc == 1)
			{
				if (canroll == 1)
				{
					Object.Instantiate(gunpickPref, new Vector3(transform.position.x, (transform.position.y + 0.2f), transform.position.z), Quaternion.identity);
				}
				else
				{
					Object.Instantiate(cashPickPref, new Vector3(transform.position.x, (transform.position.y + 0.2f), transform.position.z), Quaternion.identity);
				}
			}
			else if (GameInit.Health < 30)
			{
				Object.Instantiate(healthPickPref, new Vector3(transform.position.x, (transform.position.y + 0.2f), transform.position.z), Quaternion.identity);
			}
			else
			{
				Object.Instantiate(gunpickPref, new Vector3(transform.position.x, (transform.position.y + 0.2f), transform.position.z), Quaternion.identity);
			}
			Object.Instantiate(DeadMan, transform.position, transform.rotation);
			GameInit.spawnedEnemies -= 1;
			Object.Destroy(this.gameObject);
			// Returning here keeps the rest of Update from running for an object that has just
			// been destroyed.
			return;
		}
		actime -= Time.deltaTime * 2;
		// With no player the distance is 0 and the whole behavior block is skipped.
		float Distance = player ? Vector3.Distance(player.transform.position, transform.position) : 0;
		if (player)
		{
			if (Distance > 90)
			{
				GameInit.spawnedEnemies -= 1;
				Object.Destroy(this.gameObject);
			}
			// Under 60 units the armed model replaces the unarmed one, and CheckPlayer looks up
			// the player again on every frame.
			if (Distance < 60)
			{
				atkdelay -= Time.deltaTime * 2;
				CopUpperBody.gameObject.SetActive(false);
				CopWithGun.gameObject.SetActive(true);
				CheckPlayer();
				if (Distance > range)
				{
					animationTarget.CrossFade("run001");
				}
				else if (Distance < hitRange)
				{
					// In cover the enemy plays the cover clip and does not move. Out of cover,
					// rolldelay runs down, and below 3.8 the enemy moves sideways at 8 units per
					// second, left when rolldir is 1 and right otherwise.
					if (oncover)
					{
						animationTarget.CrossFade("cover001");
						walkingFwd = false;
					}
					else
					{
						rolldelay -= Time.deltaTime * 4;
						if (rolldelay < 3.8f)
						{
							if (rolldir == 1)
							{
								if (canroll == 1)
								{
									animationTarget.Play("rollR001");
								}
								else
								{
									animationTarget.Play("walk001");
								}
								transform.Translate(Vector3.left * Time.deltaTime * 8);
							}
							else
							{
								if (canroll == 1)
								{
									animationTarget.Play("rollL001");
								}
								else
								{
									animationTarget.Play("walk001");
								}
								transform.Translate(Vector3.right * Time.deltaTime * 8);
							}
						}
						else
						{
							animationTarget.CrossFade("idle001");
						}
					}
					// At 4 per second rolldelay takes (3.8 - 1) / 4 = 0.7 seconds to go from the
					// roll threshold to this reset, so each roll lasts that long.
					if (rolldelay < 1)
					{
						rolldelay = Random.Range(15, 40);
						rolldir = Random.Range(0, 2);
						animationTarget.CrossFade("idle001");
					}
					// Firing leaves cover. The shoot point's x angle is set to 10 to 39 degrees
					// when closer than 6 units, or 0 to 9 degrees farther out, and the projectile
					// is launched at 50 units per second along the shoot point's forward axis.
					if (atkdelay < 1)
					{
						atkdelay = Random.Range(5, 12);
						oncover = false;
						if (Distance < 6)
						{
							int closeatkShot;
							closeatkShot = Random.Range(10, 40);
							var shootRot = shootpoint.transform.eulerAngles;
							shootRot.x = closeatkShot;
							shootpoint.transform.eulerAngles = shootRot;
						}
						else
						{
							int farShot;
							farShot = Random.Range(0, 10);
							var longShot = shootpoint.transform.eulerAngles;
							longShot.x = farShot;
							shootpoint.transform.eulerAngles = longShot;
						}
						Rigidbody instantiatedProjectile;
						instantiatedProjectile = null;
						instantiatedProjectile = (Rigidbody)Object.Instantiate(GunShot, shootpoint.transform.position, shootpoint.transform.rotation);
						instantiatedProjectile.velocity = instantiatedProjectile.transform.TransformDirection(Vector3.forward * 50);
					}
					// The enemy slerps toward the player at rotationSpeed times deltaTime, then
					// zeroes x and z so that only yaw remains.
					Vector3 direction = player.transform.position - transform.position;
					direction.Normalize();
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
					transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
					// Closer than 6 units it backs away at speed / 1.4, which is about 4.3 units
					// per second with the default speed of 6.
					if (Distance < 6)
					{
						oncover = false;
						animationTarget.CrossFade("walk001");
						float dist = (speed * Time.deltaTime) / 1.4f;
						transform.position = transform.position - (direction * dist);
					}
				}
				else
				{
					// Between hitRange and 60 it walks straight at the player in the horizontal
					// plane at speed, and walkingFwd is set so that fence triggers can lift it.
					Vector3 direction = player.transform.position - transform.position;
					direction.Normalize();
					direction.y = 0;
					float dist = speed * Time.deltaTime;
					transform.position = transform.position + (direction * dist);
					walkingFwd = true;
					direction.y = 0;
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
					transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
					if (Distance >= hitRange)
					{
						animationTarget.CrossFade("run001");
					}
				}
			}
			else
			{
				CopUpperBody.gameObject.SetActive(true);
				CopWithGun.gameObject.SetActive(false);
				walkingFwd = false;
				// On each reset, actime becomes 2 plus 5 to 14, that is 7 to 16, which lasts 3.5
				// to 8 seconds at 2 per second. action becomes 0 (idle) or 1 (walk forward at 4),
				// and the body turns by a further 0 to 349 degrees.
				if (actime < 1)
				{
					actime = 2 + Random.Range(5, 15);
					action = Random.Range(0, 2);
					rotation = Random.Range(0, 350);
					transform.Rotate(0, rotation, 0);
				}
				if (action == 0)
				{
					animationTarget.CrossFade("idle001");
				}
				// A positive CamSrc.pedalert raises action to 2, which the walk check below does
				// not match, so the enemy does not walk while it stays positive.
				if (CamSrc.pedalert > 0)
				{
					if (action < 2)
					{
						action = 2;
					}
				}
				if (action == 1)
				{
					animationTarget.CrossFade("walk001");
					transform.Translate(Vector3.forward * Time.deltaTime * 4);
				}
			}
		}
	}
	
	public virtual void OnDamage(int damage)
	{
		// Damage is ignored only while the enemy is in cover and rolldelay is at or below 3.8.
		if ((rolldelay > 3.8f || !oncover))
		{
			enemyDamage -= damage;
			Debug.Log("Damage= " + damage);
		}
	}
	
	public virtual void CheckPlayer()
	{
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	public virtual void OnCollisionEnter(Collision other)
	{
		// After the first contact with a BadAtk-tagged collider, further collisions with it are
		// turned off.
		if (other.gameObject.tag == "BadAtk")
		{
			Physics.IgnoreCollision(other.collider, GetComponent<Collider>());
		}
	}
	
	public virtual void OnTriggerEnter(Collider otherObj)
	{
		if (otherObj.tag == "Attack")
		{
			// Attack triggers only spawn blood here, and only when GameInit.selgun is positive.
			if (GameInit.selgun > 0)
			{
				Object.Instantiate(BloodPrtcl, transform.position, Quaternion.identity);
			}
		}
		if (otherObj.tag == "ExplosionTag")
		{
			// Setting -1 makes the death branch run on the next Update.
			enemyDamage = -1;
		}
	}
	
	public virtual void OnTriggerStay(Collider otherObj)
	{
		// Cover needs a Cover trigger and atkdelay under 4. At 2 per second that is the last 1.5
		// seconds before a shot, and the shot clears oncover again.
		if (((otherObj.tag == "Cover") && !oncover))
		{
			if (atkdelay < 4)
			{
				oncover = true;
			}
		}
		if (otherObj.tag == "FenceTag")
		{
			// While it walks forward inside a FenceTag trigger, the enemy is moved up at 16 units
			// per second.
			if (walkingFwd)
			{
				transform.Translate(Vector3.up * Time.deltaTime * 16);
			}
		}
	}
	
	public virtual void OnTriggerExit(Collider otherObj)
	{
		if (((otherObj.tag == "Cover") && oncover))
		{
			oncover = false;
		}
	}
}
