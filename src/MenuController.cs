/*
 * Handles a clickable 3D menu item. On mouse release it pushes the item with an explosion force,
 * then acts by MenuId: start a new game, load a save, or show a message. Where a choice conflicts
 * with SaveLoadScript.newGame, msgUI is shown instead and clickDisabler is turned on.
 * loadNewGameStats writes default stats to SaveLoadScript's statics, mirrors them to PlayerPrefs,
 * then moves to the intro scene. Escape quits from any frame.
 */
using UnityEngine;
using System.Collections;

public class MenuController:MonoBehaviour{

public int MenuId = 1;
/// <summary>
/// Static, so a click on any menu item sets it for all of them.
/// </summary>
public static bool clicked;


public float radius = 5;
public float power = 10;

public GameObject msgUI;
public GameObject clickDisabler;

	void  Update (){ if(Input.GetKey(KeyCode.Escape)){Application.Quit();} }
	
	void OnMouseUp () { 
	
    clicked=true;
  
    // The first result is overwritten below.
    Vector3 explosionPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        explosionPosition = Input.mousePosition;
        // ScreenToWorldPoint reads z as depth from the camera, so using the camera's distance to z
        // = 0 projects the mouse onto that plane.
        explosionPosition.z = Mathf.Abs(0 - Camera.main.transform.position.z);
        explosionPosition=Camera.main.ScreenToWorldPoint(explosionPosition);
        Vector3 targetdir=explosionPosition-transform.position;
        Vector3 explosionPos=transform.position;
        Collider[] colliders=Physics.OverlapSphere(explosionPosition,radius);
        // The force centres on the item itself, and the upwards modifier of 3 lifts it as it is
        // pushed.
        GetComponent<Rigidbody>().AddExplosionForce(power,explosionPos,radius,3.0f);
  

	
		// With an existing save, new game only shows the message; otherwise the item is launched
		// and the intro loads after 1.5 s.
		if(MenuId==1)
		{

				if (!SaveLoadScript.newGame)
				{
					clickDisabler.SetActive(true);
					msgUI.SetActive(true);
				}
				else
				{
					shootMenu();
					StartCoroutine(goNew());
				}
		}

		// Continue works only when a save exists; when newGame is true, a click here does nothing
		// more.
		if(MenuId==2)
		{
				if (!SaveLoadScript.newGame)
				{
					clickDisabler.SetActive(true);
					shootMenu();
					LoadLevel();
				}

		}
			
		// Always shows the message with a sound, without launching the item.
		if(MenuId==3)
		{
					clickDisabler.SetActive(true);
					msgUI.SetActive(true);
					GetComponent<AudioSource>().Play();

		}

	}//OnMouseDown


	/// <summary>
	/// Resets stats; the coroutine itself then moves on to the intro scene.
	/// </summary>
	void NewGame () {
			StartCoroutine(loadNewGameStats());
	}	
	
	void LoadLevel () {
			StartCoroutine(goNext());
	}


/// <summary>
/// The delay lets the launch and sound play before the scene switch.
/// </summary>
IEnumerator goNext() {


		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("LoadingScene");
	}

IEnumerator goNew() {

		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("SceneIntro");
	}

void shootMenu()
{
	// Turning off isKinematic hands the item to physics so it can fly.
	GetComponent<Rigidbody>().isKinematic = false;
	GetComponent<AudioSource>().Play();
}

IEnumerator loadNewGameStats() {
	// newGame is set before the wait.
	SaveLoadScript.newGame=true;
	//wait a moment to at least make ui render itself
	yield return new WaitForSeconds(0.2f);
	
       // Defaults: mission and race 1, the first gun with 120 ammo, all else 0.
       SaveLoadScript.actmission = 1;
       SaveLoadScript.actrace = 1;
       SaveLoadScript.guna = 1;
       SaveLoadScript.gunammoa = 120;
       SaveLoadScript.plmney = 0;
       SaveLoadScript.gunb = 0;
        SaveLoadScript.gunammob = 0;
         SaveLoadScript.gunc = 0;
        SaveLoadScript.gunammoc = 0;
            SaveLoadScript.gund = 0;
        SaveLoadScript.gunammod = 0;
            SaveLoadScript.gune = 0;
        SaveLoadScript.gunammoe = 0;
                SaveLoadScript.gunf = 0;
        SaveLoadScript.gunammof = 0;
                SaveLoadScript.horseshoemap = 0;
        SaveLoadScript.horsewhistle = 0;
                SaveLoadScript.plpants = 0;
        SaveLoadScript.pltops = 0;
                SaveLoadScript.plhat = 0;
        SaveLoadScript.shousea = 0;
                SaveLoadScript.shouseb = 0;
        SaveLoadScript.shousec = 0;
                SaveLoadScript.shoused = 0;
        SaveLoadScript.outfita = 0;
        SaveLoadScript.outfitb = 0;
        SaveLoadScript.outfitc = 0;
        SaveLoadScript.playrposx = 0;
        SaveLoadScript.playrposy = 0;
        SaveLoadScript.playrposz = 0;
        SaveLoadScript.playrot = 0;
        SaveLoadScript.housesaved = 0;
        SaveLoadScript.shoea = 0;
        SaveLoadScript.shoeb = 0;
        SaveLoadScript.shoec = 0;
        SaveLoadScript.shoed = 0;
        SaveLoadScript.shoee = 0;
        SaveLoadScript.shoef = 0;
        SaveLoadScript.shoeg = 0;
        SaveLoadScript.shoeh = 0;
        SaveLoadScript.shoei = 0;
        SaveLoadScript.shoej = 0;

        // Several keys differ from the field names (hrsmp, hrswstle, shoeunck*), so a loader must
        // use these exact strings; the position and rotation values are cast to int.
        PlayerPrefs.SetInt("plmney",SaveLoadScript.plmney);
        PlayerPrefs.SetInt("playrposx",(int)SaveLoadScript.playrposx);
        PlayerPrefs.SetInt("playrposy",(int)SaveLoadScript.playrposy);
        PlayerPrefs.SetInt("playrposz",(int)SaveLoadScript.playrposz);
        PlayerPrefs.SetInt("playrot",(int)SaveLoadScript.playrot);
        PlayerPrefs.SetInt("plhat",SaveLoadScript.plhat);
        PlayerPrefs.SetInt("pltops",SaveLoadScript.pltops);
        PlayerPrefs.SetInt("plpants",SaveLoadScript.plpants);
        PlayerPrefs.SetInt("hrsmp",SaveLoadScript.horseshoemap);
        PlayerPrefs.SetInt("hrswstle",SaveLoadScript.horsewhistle);
        PlayerPrefs.SetInt("guna",SaveLoadScript.guna);
        PlayerPrefs.SetInt("gunammoa",SaveLoadScript.gunammoa);
        PlayerPrefs.SetInt("gunb",SaveLoadScript.gunb);
        PlayerPrefs.SetInt("gunammob",SaveLoadScript.gunammob);
        PlayerPrefs.SetInt("gunc",SaveLoadScript.gunc);
        PlayerPrefs.SetInt("gunammoc",SaveLoadScript.gunammoc);
        PlayerPrefs.SetInt("gund",SaveLoadScript.gund);
        PlayerPrefs.SetInt("gunammod",SaveLoadScript.gunammod);
        PlayerPrefs.SetInt("gune",SaveLoadScript.gune);
        PlayerPrefs.SetInt("gunammoe",SaveLoadScript.gunammoe);
        PlayerPrefs.SetInt("gunf",SaveLoadScript.gunf);
        PlayerPrefs.SetInt("gunammof",SaveLoadScript.gunammof);
        PlayerPrefs.SetInt("housesaved",SaveLoadScript.housesaved);
        PlayerPrefs.SetInt("shousea",SaveLoadScript.shousea);
        PlayerPrefs.SetInt("shouseb",SaveLoadScript.shouseb);
        PlayerPrefs.SetInt("shousec",SaveLoadScript.shousec);
        PlayerPrefs.SetInt("shoused",SaveLoadScript.shoused);
        PlayerPrefs.SetInt("outfita",SaveLoadScript.outfita);
        PlayerPrefs.SetInt("outfitb",SaveLoadScript.outfitb);
        PlayerPrefs.SetInt("outfitc",SaveLoadScript.outfitc);
        PlayerPrefs.SetInt("actmission",SaveLoadScript.actmission);
        PlayerPrefs.SetInt("actrace",SaveLoadScript.actrace);
        PlayerPrefs.SetInt("shoeuncka",SaveLoadScript.shoea);
        PlayerPrefs.SetInt("shoeunckb",SaveLoadScript.shoeb);
        PlayerPrefs.SetInt("shoeunckc",SaveLoadScript.shoec);
        PlayerPrefs.SetInt("shoeunckd",SaveLoadScript.shoed);
        PlayerPrefs.SetInt("shoeuncke",SaveLoadScript.shoee);
        PlayerPrefs.SetInt("shoeunckf",SaveLoadScript.shoef);
        PlayerPrefs.SetInt("shoeunckg",SaveLoadScript.shoeg);
        PlayerPrefs.SetInt("shoeunckh",SaveLoadScript.shoeh);
        PlayerPrefs.SetInt("shoeuncki",SaveLoadScript.shoei);
        PlayerPrefs.SetInt("shoeunckj",SaveLoadScript.shoej);

        // Moves to the intro after another 1.5 s.
        StartCoroutine(goNew());
}

}
