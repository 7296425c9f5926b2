/*
 * A race checkpoint that spins at 90 degrees per second. It adds itself to RaceStart.WpntsNum on
 * Start, so the counter holds the checkpoints not yet reached.
 */
using System;

[Serializable]
public class RacePointScr : UnityEngine.MonoBehaviour {
	
			public UnityEngine.GameObject hitPrtcl;
			
			public virtual void Start() {
																RaceStart.WpntsNum++;
															}
			
			public virtual void Update() {
																transform.Rotate(UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * 90);
															}
			
			public virtual void OnTriggerEnter(UnityEngine.Collider otherObj) {
																if (otherObj.tag == "Player")
																{
																	UnityEngine.Object.Instantiate(hitPrtcl, transform.position, UnityEngine.Quaternion.identity);
																	GetComponent<UnityEngine.AudioSource>().Play();
																	// On player contact it moves to y -999 so it is out
																	// of the player's reach, takes itself off the
																	// counter, sets ArrowScr.updarw and is destroyed
																	// half a second later.
																	int hiddenY = -999;
																	UnityEngine.Vector3 newPosition = transform.position;
																	newPosition.y = hiddenY;
																	transform.position = newPosition;
																	RaceStart.WpntsNum--;
																	ArrowScr.updarw = true;
																	UnityEngine.Object.Destroy(gameObject, 0.5f);
																}
															}
			
			public virtual void Main() {
																
															}
		}
