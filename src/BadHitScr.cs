/*
 * Short-lived hit probe: within 2 units of the Player-tagged object it spawns sparks while
 * BtnGuardScr.guarded is positive, otherwise it sets AnimationController.getshit to 2 and spawns
 * blood if that was below 1; it is destroyed after 0.05 seconds in any case.
 */
using UnityEngine;

[System.Serializable]
public class BadHitScr : MonoBehaviour
{
	private GameObject badhits;
	public GameObject BloodPrtcl;
	public GameObject SparkPrtcl;
	
	public virtual void Start()
	{
		badhits = GameObject.FindGameObjectWithTag("Player");
		Object.Destroy(this.gameObject,0.05f);
		float Distance = Vector3.Distance(badhits.transform.position, transform.position);
		if (Distance < 2)
		{
			if (BtnGuardScr.guarded > 0)
			{
				Object.Instantiate(SparkPrtcl, transform.position, Quaternion.identity);
				Object.Destroy(this.gameObject);
			}
			else if (AnimationController.getshit < 1)
			{
				AnimationController.getshit = 2;
				Object.Instantiate(BloodPrtcl, transform.position, Quaternion.identity);
				Object.Destroy(this.gameObject);
			}
		}
	}
}
