/*
 * A spinning cash pickup worth 1 to 25 (int Range excludes 26) that expires after 20 s. A Player
 * collider adds it to GameInit.Money and spawns particles, but only while the player is not in a
 * car.
 */
using UnityEngine;

public class MoneyPickScr : MonoBehaviour {
public GameObject PrtclPref;

private int givecash=10;
	void  Start () {
	givecash=UnityEngine.Random.Range(1,26);
	Destroy(gameObject,20);
	}
	
	void LateUpdate () {	
	transform.Rotate(0,100*Time.deltaTime,0);
	}

	void OnTriggerEnter(Collider otherObj){
	if (otherObj.tag=="Player")
	{
		if ((CamSrc.PlinCar!=true))
		{
		GameInit.Money+=givecash;
		Instantiate(PrtclPref,transform.position,Quaternion.identity);
		Destroy(gameObject);
		}
	}
		
	}
}
