/*
 * Enemy projectile: it spawns a muzzle particle and schedules its own destruction after 2 seconds.
 * On touching the Player it subtracts damage from GameInit.Health and spawns blood. It stops
 * colliding with Enemy-tagged colliders, and on cover, untagged or medium-prop colliders it is
 * moved to height 9999.
 */
using UnityEngine;

[System.Serializable]
public class BadShotScr : MonoBehaviour
{
	public GameObject ShotPrtclPrf;
	public int damage = 4;
	public GameObject BloodPrtcl;
	private Collider mycollider;
	
	public virtual void Start()
	{
		mycollider = gameObject.GetComponent<Collider>();
		Object.Instantiate(ShotPrtclPrf, transform.position, transform.rotation);
		Object.Destroy(this.gameObject, 2);
	}
	
	public virtual void OnTriggerEnter(Collider otherObj)
	{
		if (otherObj.tag == "Player")
		{
			GameInit.Health -= damage;
			Object.Instantiate(BloodPrtcl, transform.position, Quaternion.identity);
			// The shot is lifted to y 9999 instead of being destroyed, which takes it out of reach
			// while the 2-second timed destroy from Start still removes it.
			int sinkHt = 9999;
			var currentPosition = transform.position;
			currentPosition.y = sinkHt;
			transform.position = currentPosition;
		}
		if (otherObj.tag == "Enemy")
		{
			Physics.IgnoreCollision(otherObj, mycollider);
		}
		if ((((otherObj.tag == "Cover") || (otherObj.tag == "Untagged")) || (otherObj.tag == "MediumProps")))
		{
			int sinkHt = 9999;
			var currentPosition = transform.position;
			currentPosition.y = sinkHt;
			transform.position = currentPosition;
		}
	}
}
