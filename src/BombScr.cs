/*
 * Three seconds after spawning, the bomb spawns an explosion effect, applies AddExplosionForce
 * with upward modifier 3 to each collider within radius that has a Rigidbody, and destroys itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BombScr : MonoBehaviour
{
	public GameObject eplprtcl;
	public float radius = 5;
	public float power = 10;
	
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(3);
		destr();
	}
	
	public virtual void destr()
	{
		Object.Instantiate(eplprtcl, transform.position, Quaternion.identity);
		var explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (var hit in colliders)
		{
			if (!hit)
			{
				continue;
			}
			if (hit.GetComponent<Rigidbody>())
			{
				hit.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3);
			}
		}
		Object.Destroy(this.gameObject);
	}
}
