using UnityEngine;

[System.Serializable]
public class GunShotScr : MonoBehaviour
{
	public GameObject ShotPrtclPrf;
	public int damage;
	private Collider mycollider;

	public GunShotScr()
	{
		damage = 4;
	}

	public virtual void Start ()
	{
		// The bullet's own Collider is needed later to ignore collisions with the player.
		mycollider = GetComponent<Collider>();
		// Every fired bullet raises the pedestrian alert value to 20.
		CamSrc.pedalert = 20;
		// The bullet removes itself after 3 seconds even if it never hits anything.
		Destroy(gameObject, 3);
	}

	public virtual void OnTriggerEnter ( Collider otherObj  )
	{
		if(otherObj.tag == "Enemy")
		{
			otherObj.gameObject.transform.SendMessage("OnDamage", damage);
			// The bullet is moved to y = 9999 rather than destroyed, so it cannot hit a second
			// enemy; the 3-second timer from Start still cleans it up.
			Vector3 hiddenPos = transform.position;
			hiddenPos.y = 9999;
			transform.position = hiddenPos;
		}
		if(otherObj.tag == "Player")
		{
			// Keeps the bullet from colliding with the shooter, which would destroy it in
			// OnCollisionEnter.
			Physics.IgnoreCollision(otherObj, mycollider);
		}
	}

	public virtual void OnCollisionEnter ( Collision other  )
	{
		Destroy(gameObject);
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
