/*
 * When hit by an object tagged Attack, adds a Rigidbody, knocks this object up and left, plays its
 * sound, and removes this script so the effect happens only once.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CutScript : MonoBehaviour
{
	
	public  virtual void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "Attack")
		{
			gameObject.AddComponent(typeof(Rigidbody));
			gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up*300 );
			gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left*200 );
			GetComponent<AudioSource>().Play();
			Destroy(GetComponent<CutScript>());
		}
	}
	
	public virtual void Main ()
	{
	}
}
