using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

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
		GameObject a1 = (GameObject) null;
		// The map blip is placed at height 1020 above the shoe and tilted 90 degrees on x so that
		// it faces an overhead camera.
		a1 = (GameObject) ((GameObject) Instantiate((Object) mapBlip, new Vector3(((Component)this).transform.position.x, 1020, ((Component)this).transform.position.z), (Quaternion) Quaternion.identity));
		tmpBlip = (GameObject) a1.gameObject;
		int val = (int) 90;
		Vector3 blipEuler = (Vector3) tmpBlip.transform.eulerAngles;
		blipEuler.x = (float) val;
		tmpBlip.transform.eulerAngles = blipEuler;
		tmpBlip.transform.parent = (Transform) BlipsParrent.transform;
		// Shoes already collected in the save are removed along with their blips. Destroy takes
		// effect at the end of the frame, so the rest of Start still runs.
		if((int) HorseShoeID == 1 && (int) SaveLoadScript.shoea == 1)
		{
			Destroy((Object)tmpBlip.gameObject);
			Destroy((Object)((Component)this).gameObject);
		}
		if((int) HorseShoeID == 2 && (int) SaveLoadScript.shoeb == 1)
		{
			Destroy((Object)tmpBlip.gameObject);
			Destroy((Object)((Component)this).gameObject);
		}
		if((int) HorseShoeID == 3 && (int) SaveLoadScript.shoec == 1)
		{
			Destroy((Object)tmpBlip.gameObject);
			Destroy((Object)((Component)this).gameObject);
		}
		if((int) HorseShoeID == 4 && (int) SaveLoadScript.shoed == 1)
		{
			Destroy((Object)tmpBlip.gameObject);
			Destroy((Object)((Component)this).gameObject);
		}
		if((int) HorseShoeID == 5 && (int) SaveLoadScript.shoee == 1)
		{
			Destroy((Object)tmpBlip.gameObject);
			Destroy((Object)((Component)this).gameObject);
		}
		if((int) HorseShoeID == 6 && (int) SaveLoadScript.shoef == 1)
		{
			Destroy((Object)tmpBlip.gameObject);
			Destroy((Object)((Component)this).gameObject);
		}
		if((int) HorseShoeID == 7 && (int) SaveLoadScript.shoeg == 1)
		{
			Destroy((Object)tmpBlip.gameObject);
			Destroy((Object)((Component)this).gameObject);
		}
		if((int) HorseShoeID == 8 && (int) SaveLoadScript.shoeh == 1)
		{
			Destroy((Object)tmpBlip.gameObject);
			Destroy((Object)((Component)this).gameObject);
		}
		if((int) HorseShoeID == 9 && (int) SaveLoadScript.shoei == 1)
		{
			Destroy((Object)tmpBlip.gameObject);
			Destroy((Object)((Component)this).gameObject);
		}
		if((int) HorseShoeID == 10 && (int) SaveLoadScript.shoej == 1)
		{
			Destroy((Object)tmpBlip.gameObject);
			Destroy((Object)((Component)this).gameObject);
		}
		dropshadow = (((Component) ((Component)this).transform.Find((string) "Shadow")).gameObject as GameObject);
		RaycastHit hit2 = (RaycastHit) new RaycastHit();
		if(Physics.Raycast(((Component)this).transform.position, -Vector3.up, out hit2, (float) 100))
		{
			float yv = (float) (-hit2.distance) + .1f;
			Vector3 shadowPos = (Vector3) dropshadow.transform.localPosition;
			shadowPos.y = yv;
			dropshadow.transform.localPosition = shadowPos;
		}
		// The blip stays hidden until horseshoemap becomes 1; LateUpdate then turns it on, and
		// nothing in this class turns it off again.
		if((int) SaveLoadScript.horseshoemap == 0)
		{
			tmpBlip.gameObject.SetActive((bool) false);
		}
	}

	public virtual void LateUpdate ()
	{
		((Component)this).transform.Rotate((float) 0, (float) ((float) 100 * Time.deltaTime), (float) 0);
		if((int) SaveLoadScript.horseshoemap == 1)
		{
			tmpBlip.gameObject.SetActive((bool) true);
		}
	}

	public virtual void OnTriggerEnter ( Collider otherObj  )
	{
		// Only pickups on foot count, because while riding the horse carries the Player tag.
		if(otherObj.tag == "Player" && (bool) CamSrc.PlinCar == (bool) false)
		{
			if((int) HorseShoeID == 1)
			{
				SaveLoadScript.shoea = (int) 1;
				// Each shoe ID has its own PlayerPrefs key, so progress persists; IDs outside 1 to
				// 10 save nothing.
				PlayerPrefs.SetInt("shoeuncka", (int) SaveLoadScript.shoea);
			}
			if((int) HorseShoeID == 2)
			{
				SaveLoadScript.shoeb = (int) 1;
				PlayerPrefs.SetInt("shoeunckb", (int) SaveLoadScript.shoeb);
			}
			if((int) HorseShoeID == 3)
			{
				SaveLoadScript.shoec = (int) 1;
				PlayerPrefs.SetInt("shoeunckc", (int) SaveLoadScript.shoec);
			}
			if((int) HorseShoeID == 4)
			{
				SaveLoadScript.shoed = (int) 1;
				PlayerPrefs.SetInt("shoeunckd", (int) SaveLoadScript.shoed);
			}
			if((int) HorseShoeID == 5)
			{
				SaveLoadScript.shoee = (int) 1;
				PlayerPrefs.SetInt("shoeuncke", (int) SaveLoadScript.shoee);
			}
			if((int) HorseShoeID == 6)
			{
				SaveLoadScript.shoef = (int) 1;
				PlayerPrefs.SetInt("shoeunckf", (int) SaveLoadScript.shoef);
			}
			if((int) HorseShoeID == 7)
			{
				SaveLoadScript.shoeg = (int) 1;
				PlayerPrefs.SetInt("shoeunckg", (int) SaveLoadScript.shoeg);
			}
			if((int) HorseShoeID == 8)
			{
				SaveLoadScript.shoeh = (int) 1;
				PlayerPrefs.SetInt("shoeunckh", (int) SaveLoadScript.shoeh);
			}
			if((int) HorseShoeID == 9)
			{
				SaveLoadScript.shoei = (int) 1;
				PlayerPrefs.SetInt("shoeuncki", (int) SaveLoadScript.shoei);
			}
			if((int) HorseShoeID == 10)
			{
				SaveLoadScript.shoej = (int) 1;
				PlayerPrefs.SetInt("shoeunckj", (int) SaveLoadScript.shoej);
			}
			// Must run before Destroy: this shoe is still tagged Collectable, which is why the
			// count subtracts one.
			CheckRemaining();
			Instantiate((Object) PrtclPref, ((Component)this).transform.position, (Quaternion) Quaternion.identity);
			if((int) remaining < 1)
			{
				GameInit.MsgTxtB = (string) "Congratulations!\nAll Horseshoes collected.\n- Outfit Unlocked";
			}
			else
			{
				GameInit.MsgTxtB = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Horseshoe collected!\n", (object)remaining), " remaining");
			}
			GameInit.ShowMsgB = (bool) true;
			GameInit.countShoes = (bool) true;
			Destroy((Object)tmpBlip.gameObject);
			Destroy((Object)((Component)this).gameObject);
		}
	}

	public virtual void CheckRemaining ()
	{
		GameObject[] a = (GameObject[]) null;
		a = (GameObject[]) GameObject.FindGameObjectsWithTag("Collectable");
		// Counts every object tagged Collectable, minus this one; it is 0 when this was the last
		// one.
		remaining = (int) Extensions.get_length((System.Array) a) - 1;
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
