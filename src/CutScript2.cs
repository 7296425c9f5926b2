/*
 * When hit by an object tagged Attack, spawns PartPref1 at this object's pose and ParticlePref
 * unrotated at its position, then destroys this object.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CutScript2 : MonoBehaviour
{

	public GameObject PartPref1;

	public GameObject ParticlePref;

	public virtual void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "Attack")
		{
			Instantiate (PartPref1, transform.position, transform.rotation);
			Instantiate (ParticlePref, transform.position, Quaternion.identity );
			Destroy(gameObject);
		}
	}
	
	public virtual void Main ()
	{
	}
}
