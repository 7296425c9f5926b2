/*
 * Runs a police pedestrian that wanders until GameInit.Wanted rises above 0. Once wanted, it swaps
 * to an armed model, chases the current camera target and shoots at it. Each instance adds itself
 * to GameInit.spawnedPeds in Start and removes itself when it dies or strays more than 120 units
 * from that target. OnDamage, player car collisions, Attack triggers and explosion triggers all
 * lower enemyDamage, which works as health. All but explosions also start a wanted level of 1 with
 * a timer of 100.
 */
using System;

[Serializable]
public class PCopScript : UnityEngine.MonoBehaviour {
	
			private UnityEngine.GameObject player;
			public float speed = 6f;
			public float range = 10f;
			public float hitRange = 5f;
			/// <summary>
			/// Used as health rather than damage dealt: it starts at 10, each hit subtracts from
			/// it, and Update kills the cop once it falls below 1.
			/// </summary>
			public float enemyDamage = 10f;
			public float rotationSpeed = 5f;
			public UnityEngine.GameObject gunpickPref;
			public UnityEngine.GameObject HitSprkPrcl;
			public UnityEngine.GameObject BloodPrtcl;
			public UnityEngine.Rigidbody GunShot;
			public UnityEngine.GameObject DeadMan;
			public UnityEngine.GameObject CopUpperBody;
			public UnityEngine.GameObject CopWithGun;
			private UnityEngine.GameObject mainCamera;
			/// <summary>
			/// Wander state: 0 idles and 1 walks forward. 2 matches neither branch, so no new
			/// animation is cross-faded and the cop stays in place while CamSrc.pedalert is
			/// positive.
			/// </summary>
			private int action;
			/// <summary>
			/// actime and atkdelay both count down at twice real time. The first triggers a new
			/// wander pick below 1, and the second fires a shot below 1.
			/// </summary>
			private float actime = 10f;
			private int rotation;
			private float atkdelay = 5f;
			public UnityEngine.Animation animationTarget;
			
			public virtual void Start() {
																player = CamSrc.whoToLookAt.gameObject;
																mainCamera = UnityEngine.Camera.main.gameObject;
																rotation = UnityEngine.Random.Range(0, 350);
																transform.Rotate(0, rotation, 0);
																GameInit.spawnedPeds++;
																animationTarget["walk001"].speed = 0.7f;
																animationTarget["run001"].speed = 1.6f;
															}
			
			public virtual void Update() {
																// The death check runs first. It drops a gun pickup
																// 0.2 above the cop and a corpse, leaves the spawn
																// count, and returns so nothing else runs after
																// Destroy.
																if (!(enemyDamage >= 1))
																{
																	UnityEngine.Object.Instantiate(gunpickPref, new UnityEngine.Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z), UnityEngine.Quaternion.identity);
																	UnityEngine.Object.Instantiate(DeadMan, transform.position, transform.rotation);
																	GameInit.spawnedPeds--;
																	GameInit.wanTimer = 100;
																	UnityEngine.Object.Destroy(gameObject);
																	return;
																}
																actime -= UnityEngine.Time.deltaTime * 2;
																if (player)
																{
																	var distance = UnityEngine.Vector3.Distance(player.transform.position, transform.position);
																	// Beyond 120 units the cop despawns and leaves the
																	// spawn count. Destroy takes effect at frame end, so
																	// the rest of this Update still runs.
																	if (!(distance <= 120))
																	{
																		GameInit.spawnedPeds--;
																		UnityEngine.Object.Destroy(gameObject);
																	}
																	if (GameInit.Wanted > 0)
																	{
																		atkdelay -= UnityEngine.Time.deltaTime * 2;
																		CopUpperBody.gameObject.SetActive(false);
																		CopWithGun.gameObject.SetActive(true);
																		CheckPlayer();
																		// There are three distance bands with the default
																		// values. Beyond 10 only the run animation plays and
																		// the cop does not move. From 5 to 10 it steps
																		// toward the target. Under 5 it stops, turns to face
																		// the target and shoots.
																		if (!(distance <= range))
																		{
																			animationTarget.CrossFade("run001");
																		}
																		else
																		{
																			if (!(distance >= hitRange))
																			{
																				animationTarget.CrossFade("idle001");
																				if (!(atkdelay >= 1))
																				{
																					// The delay is reset to 4..8 because the int upper
																					// bound is excluded. At the doubled rate this spaces
																					// shots 1.5 to 3.5 seconds apart; for example, 8
																					// takes (8-1)/2 = 3.5 s.
																					atkdelay = UnityEngine.Random.Range(4, 9);
																					UnityEngine.Rigidbody bullet = (UnityEngine.Rigidbody) UnityEngine.Object.Instantiate(GunShot, transform.Find("ShootingPointA").transform.position, transform.Find("ShootingPointA").transform.rotation);
																					// The bullet flies at 50 units per second along the
																					// cop's own forward axis, so its aim depends on how
																					// far the cop had already turned toward the target.
																					bullet.velocity = transform.TransformDirection(UnityEngine.Vector3.forward * 50);
																				}
																				UnityEngine.Vector3 lookPos = player.transform.position - transform.position;
																				lookPos.Normalize();
																				transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, UnityEngine.Quaternion.LookRotation(lookPos), rotationSpeed * UnityEngine.Time.deltaTime);
																				transform.eulerAngles = new UnityEngine.Vector3(0, transform.eulerAngles.y, 0);
																			}
																			else
																			{
																				UnityEngine.Vector3 lookPos = player.transform.position - transform.position;
																				lookPos.Normalize();
																				// The y component is cleared after normalising, so
																				// any height difference shortens the horizontal step
																				// to less than speed per second.
																				lookPos.y = 0;
																				float amount = speed * UnityEngine.Time.deltaTime;
																				transform.position = transform.position + (lookPos * amount);
																				lookPos.y = 0;
																				transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, UnityEngine.Quaternion.LookRotation(lookPos), rotationSpeed * UnityEngine.Time.deltaTime);
																				transform.eulerAngles = new UnityEngine.Vector3(0, transform.eulerAngles.y, 0);
																				if (!(distance <= hitRange))
																				{
																					animationTarget.CrossFade("run001");
																				}
																			}
																		}
																	}
																	else
																	{
																		CopUpperBody.gameObject.SetActive(true);
																		CopWithGun.gameObject.SetActive(false);
																		// The timer is reset to 7..16 (2 plus 5..14), which
																		// lasts 3 to 7.5 seconds at the doubled rate. The
																		// new random yaw of 0..349 is added to the current
																		// heading rather than replacing it.
																		if (!(actime >= 1))
																		{
																			actime = 2 + UnityEngine.Random.Range(5, 15);
																			action = UnityEngine.Random.Range(0, 2);
																			rotation = UnityEngine.Random.Range(0, 350);
																			transform.Rotate(0, rotation, 0);
																		}
																		if (action == 0)
																		{
																			animationTarget.CrossFade("idle001");
																		}
																		// This check runs after the idle cross-fade. Once
																		// action is 2, neither the idle nor the walk branch
																		// runs until the timer draws a new action.
																		if ((!(CamSrc.pedalert <= 0)) && (action < 2))
																		{
																			action = 2;
																		}
																		if (action == 1)
																		{
																			animationTarget.CrossFade("walk001");
																			transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * 4);
																		}
																	}
																}
															}
			
			/// <summary>
			/// Subtracts the amount from health. It starts wanted level 1 only when none is active,
			/// and leaves an existing level and timer alone.
			/// </summary>
			public virtual void OnDamage(int damage) {
																enemyDamage -= damage;
																if (GameInit.Wanted == 0)
																{
																	GameInit.Wanted = 1;
																	GameInit.wanTimer = 100;
																}
															}
			
			public virtual void CheckPlayer() {
																player = CamSrc.whoToLookAt.gameObject;
															}
			
			public virtual void OnCollisionEnter(UnityEngine.Collision other) {
																// Only counts while the player is in a car. The 99
																// damage exceeds the default health of 10, so the
																// cop dies on the next Update.
																if ((other.gameObject.tag == "Player") && CamSrc.PlinCar)
																{
																	UnityEngine.Object.Instantiate(BloodPrtcl, transform.position, UnityEngine.Quaternion.identity);
																	UnityEngine.Object.Instantiate(BloodPrtcl, transform.position, UnityEngine.Quaternion.identity);
																	enemyDamage -= 99;
																	if (GameInit.Wanted == 0)
																	{
																		GameInit.Wanted = 1;
																		GameInit.wanTimer = 100;
																	}
																}
																if (other.gameObject.tag == "BadAtk")
																{
																	UnityEngine.Physics.IgnoreCollision(other.collider, GetComponent<UnityEngine.Collider>());
																}
															}
			
			public virtual void OnTriggerEnter(UnityEngine.Collider otherObj) {
																if (otherObj.tag == "Attack")
																{
																	UnityEngine.Object.Instantiate(BloodPrtcl, transform.position, UnityEngine.Quaternion.identity);
																	// Only with weapon 0 does this trigger play the hit
																	// sound and take 2 health. With other weapons it
																	// only spawns blood and raises Wanted.
																	if (GameInit.selgun == 0)
																	{
																		GetComponent<UnityEngine.AudioSource>().Play();
																		enemyDamage -= 2;
																	}
																	if (GameInit.Wanted == 0)
																	{
																		GameInit.Wanted = 1;
																		GameInit.wanTimer = 100;
																	}
																}
																if (otherObj.tag == "ExplosionTag")
																{
																	// Forces health to -1 so the next Update kills the
																	// cop regardless of how much health remained.
																	enemyDamage = -1;
																}
															}
			
			public virtual void Main() {
																
															}
		}
