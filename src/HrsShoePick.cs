/*
 * Handles one of ten collectible horseshoes, chosen by HorseShoeID. Start places a map blip under
 * BlipsParrent, removes the shoe and its blip if the matching SaveLoadScript flag already marks it
 * collected, and drops the shadow to the ground. LateUpdate spins the shoe and shows the blip once
 * SaveLoadScript.horseshoemap is 1. Touching it on foot sets and saves the flag, spawns particles
 * and posts a message with the count still left.
 */
using UnityEngine;

[System.Serializable]
public class HrsShoePick : MonoBehaviour
{
	public GameObject PrtclPref;
	public GameObject mapBlip;
	private GameObject tmpBlip;
	public GameObject BlipsParrent;
	public int HorseShoeID;
	private int remaining;
	private GameObject dropshadow;

	public HrsShoePick()
	{
		HorseShoeID = 1;
	}

	public virtual void Start ()
	{
		// The blip is placed at height 1020 above the shoe and turned 90 degrees about x.
		tmpBlip = (GameObject) Instantiate(mapBlip, new Vector3(transform.position.x, 1020, transform.position.z), Quaternion.identity);
		Vector3 blipEuler = tmpBlip.transform.eulerAngles;
		blipEuler.x = 90;
		tmpBlip.transform.eulerAngles = blipEuler;
		tmpBlip.transform.parent = BlipsParrent.transform;
		// Each id checks its own SaveLoadScript flag. Destroy is deferred to frame end, so the
		// rest of Start still runs for a shoe already collected.
		if(HorseShoeID == 1 && SaveLoadScript.shoea == 1)
		{
			Destroy(tmpBlip.gameObject);
			Destroy(gameObject);
		}
		if(HorseShoeID == 2 && SaveLoadScript.shoeb == 1)
		{
			Destroy(tmpBlip.gameObject);
			Destroy(gameObject);
		}
		if(HorseShoeID == 3 && SaveLoadScript.shoec == 1)
		{
			Destroy(tmpBlip.gameObject);
			Destroy(gameObject);
		}
		if(HorseShoeID == 4 && SaveLoadScript.shoed == 1)
		{
			Destroy(tmpBlip.gameObject);
			Destroy(gameObject);
		}
		if(HorseShoeID == 5 && SaveLoadScript.shoee == 1)
		{
			Destroy(tmpBlip.gameObject);
			Destroy(gameObject);
		}
		if(HorseShoeID == 6 && SaveLoadScript.shoef == 1)
		{
			Destroy(tmpBlip.gameObject);
			Destroy(gameObject);
		}
		if(HorseShoeID == 7 && SaveLoadScript.shoeg == 1)
		{
			Destroy(tmpBlip.gameObject);
			Destroy(gameObject);
		}
		if(HorseShoeID == 8 && SaveLoadScript.shoeh == 1)
		{
			Destroy(tmpBlip.gameObject);
			Destroy(gameObject);
		}
		if(HorseShoeID == 9 && SaveLoadScript.shoei == 1)
		{
			Destroy(tmpBlip.gameObject);
			Destroy(gameObject);
		}
		if(HorseShoeID == 10 && SaveLoadScript.shoej == 1)
		{
			Destroy(tmpBlip.gameObject);
			Destroy(gameObject);
		}
		dropshadow = transform.Find("Shadow").gameObject;
		RaycastHit hit2 = new RaycastHit();
		if(Physics.Raycast(transform.position, -Vector3.up, out hit2, 100))
		{
			Vector3 shadowPos = dropshadow.transform.localPosition;
			shadowPos.y = -hit2.distance + .1f;
			dropshadow.transform.localPosition = shadowPos;
		}
		// Hidden here while the map is locked; LateUpdate only ever turns the blip on, never off
		// again.
		if(SaveLoadScript.horseshoemap == 0)
		{
			tmpBlip.gameObject.SetActive(false);
		}
	}

	public virtual void LateUpdate ()
	{
		transform.Rotate(0, 100 * Time.deltaTime, 0);
		if(SaveLoadScript.horseshoemap == 1)
		{
			tmpBlip.gameObject.SetActive(true);
		}
	}

	public virtual void OnTriggerEnter ( Collider otherObj  )
	{
		// Checking PlinCar keeps the shoe from being collected while riding, when the horse
		// carries the Player tag.
		if(otherObj.tag == "Player" && CamSrc.PlinCar == false)
		{
			// Each id sets its own flag and writes it to PlayerPrefs under its own key, so the
			// pickup persists across sessions.
			if(HorseShoeID == 1)
			{
				SaveLoadScript.shoea = 1;
				PlayerPrefs.SetInt("shoeuncka", SaveLoadScript.shoea);
			}
			if(HorseShoeID == 2)
			{
				SaveLoadScript.shoeb = 1;
				PlayerPrefs.SetInt("shoeunckb", SaveLoadScript.shoeb);
			}
			if(HorseShoeID == 3)
			{
				SaveLoadScript.shoec = 1;
				PlayerPrefs.SetInt("shoeunckc", SaveLoadScript.shoec);
			}
			if(HorseShoeID == 4)
			{
				SaveLoadScript.shoed = 1;
				PlayerPrefs.SetInt("shoeunckd", SaveLoadScript.shoed);
			}
			if(HorseShoeID == 5)
			{
				SaveLoadScript.shoee = 1;
				PlayerPrefs.SetInt("shoeuncke", SaveLoadScript.shoee);
			}
			if(HorseShoeID == 6)
			{
				SaveLoadScript.shoef = 1;
				PlayerPrefs.SetInt("shoeunckf", SaveLoadScript.shoef);
			}
			if(HorseShoeID == 7)
			{
				SaveLoadScript.shoeg = 1;
				PlayerPrefs.SetInt("shoeunckg", SaveLoadScript.shoeg);
			}
			if(HorseShoeID == 8)
			{
				SaveLoadScript.shoeh = 1;
				PlayerPrefs.SetInt("shoeunckh", SaveLoadScript.shoeh);
			}
			if(HorseShoeID == 9)
			{
				SaveLoadScript.shoei = 1;
				PlayerPrefs.SetInt("shoeuncki", SaveLoadScript.shoei);
			}
			if(HorseShoeID == 10)
			{
				SaveLoadScript.shoej = 1;
				PlayerPrefs.SetInt("shoeunckj", SaveLoadScript.shoej);
			}
			// Must run before the shoe is destroyed, since the count still includes it.
			CheckRemaining();
			Instantiate(PrtclPref, transform.position, Quaternion.identity);
			if(remaining < 1)
			{
				// The completion text appears when no other shoe is left, otherwise the count,
				// such as 3 remaining.
				GameInit.MsgTxtB = "Congratulations!\nAll Horseshoes collected.\n- Outfit Unlocked";
			}
			else
			{
				GameInit.MsgTxtB = "Horseshoe collected!\n" + remaining + " remaining";
			}
			GameInit.ShowMsgB = true;
			// These flags ask GameInit to show the message and recount shoes.
			GameInit.countShoes = true;
			Destroy(tmpBlip.gameObject);
			Destroy(gameObject);
		}
	}

	public virtual void CheckRemaining ()
	{
		GameObject[] collectables = GameObject.FindGameObjectsWithTag("Collectable");
		// Minus one leaves out the shoe being picked up, which is destroyed only after this count;
		// 4 tagged objects give 3.
		remaining = collectables.Length - 1;
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
