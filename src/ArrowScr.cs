/*
 * Points this arrow at a TargetTag object and hides it when none exists. Setting updarw makes it
 * retarget the nearest one.
 */
using UnityEngine;

[System.Serializable]
public class ArrowScr : MonoBehaviour {

	[System.NonSerialized]public static bool updarw=false;
	private GameObject spotpos;

	
	public void Start () {
		spotpos= GameObject.FindGameObjectWithTag("TargetTag"); 	
		updarw = false;
        GetComponent<Renderer>().enabled = false;
	}

	/// <summary>
	/// Retargets only when updarw is set, then clears it. If nothing is near enough, the previous
	/// spot is kept, and the arrow renders only while a spot exists.
	/// </summary>
	public void LateUpdate () {
		if (updarw==true){

	        GameObject closestTarget = null; 
	        GameObject[] targets = GameObject.FindGameObjectsWithTag("TargetTag"); 
	        float distance = 100; 
			foreach(GameObject target in targets) { 
	            Vector3 diff = target.transform.position - transform.position; 
	            float curDistance = Vector3.Distance(transform.position, target.transform.position); 
				// The nearest target within 100 wins.
				if (curDistance < distance) { 
	                distance = curDistance; 
	                closestTarget = target; 
	            } 
	        }

	        if (closestTarget != null) spotpos = closestTarget;
			updarw=false;
		} 

		if (spotpos){
			transform.LookAt(spotpos.transform.position);
            GetComponent<Renderer>().enabled = true;
		} else GetComponent<Renderer>().enabled = false;
	}

public void Main () {}

}
