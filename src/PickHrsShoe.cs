/*
 * A collectible that spins at 280 degrees per second. When the player touches it, it spawns a
 * particle effect, plays its sound and is destroyed two seconds later.
 */
using System;

[Serializable]
public class PickHrsShoe : UnityEngine.MonoBehaviour {
	
			public UnityEngine.GameObject prtcl;
			
			public virtual void Update() {
																transform.Rotate(UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * 280);
															}
			
			public virtual void OnTriggerEnter(UnityEngine.Collider other) {
																if (other.tag == "Player")
																{
																	UnityEngine.Object.Instantiate(prtcl, transform.position, transform.rotation);
																	GetComponent<UnityEngine.AudioSource>().Play();
																	// Moves the object to a fixed world height of -20,
																	// not an offset, to take it out of reach while the
																	// sound plays.
																	int hiddenY = -20;
																	UnityEngine.Vector3 newPosition = transform.position;
																	newPosition.y = hiddenY;
																	transform.position = newPosition;
																	UnityEngine.Object.Destroy(gameObject, 2);
																}
															}
			
			public virtual void Main() {
																
															}
		}
