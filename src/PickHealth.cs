/*
 * A health pickup that spins at 100 degrees per second and removes itself after 20 seconds if
 * nobody collects it.
 */
using System;

[Serializable]
public class PickHealth : UnityEngine.MonoBehaviour {
	
			public UnityEngine.GameObject prtcl;
			
			public virtual void Start() {
																UnityEngine.Object.Destroy(gameObject, 20);
															}
			
			public virtual void LateUpdate() {
																transform.Rotate(0, 100 * UnityEngine.Time.deltaTime, 0);
															}
			
			public virtual void OnTriggerEnter(UnityEngine.Collider otherObj) {
																if (otherObj.tag == "Player")
																{
																	GameInit.Health += 40;
																	GetComponent<UnityEngine.AudioSource>().Play();
																	UnityEngine.Object.Instantiate(prtcl, transform.position, UnityEngine.Quaternion.identity);
																	// On player contact it adds 40 health, then drops
																	// 999 units out of reach instead of vanishing. This
																	// lets the pickup sound play before the delayed
																	// Destroy two seconds later.
																	float hiddenY = transform.position.y - 999;
																	UnityEngine.Vector3 newPosition = transform.position;
																	newPosition.y = hiddenY;
																	transform.position = newPosition;
																	UnityEngine.Object.Destroy(gameObject, 2);
																}
															}
			
			public virtual void Main() {
																
															}
		}
