/*
 * Saves game progress at a flagged spot. A player on foot entering with no mission running gets a
 * paused yes/no prompt, and the collider is switched off for four seconds so re-entering cannot
 * reopen it at once. On yes, checkyesno writes money, race and mission progress, position,
 * rotation, outfit, weapons, ammo and unlock values from SaveLoadScript into PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SavePoint : MonoBehaviour {

    private bool entered;

    public GameObject tmpflag;

    public virtual void OnTriggerEnter (Collider otherObj){

        // Only a player on foot is handled; during a mission only the refusal message is shown.
        if (otherObj.tag == "Player" && !CamSrc.PlinCar && !entered) {
            if (!GameInit.MissionStarted) {
                // An open message or a pending decision skips the prompt without any message.
                if (!GameInit.ShowMsg && GameInit.decide == 0) {
                    entered	= true;

                    GetComponent<Collider>().enabled	= false; StartCoroutine(cansaveDelay());

                    StartCoroutine(checkyesno());
			
                    // Time stops while the prompt is open; the wait in checkyesno counts scaled
                    // time, so it finishes only after timeScale is raised again.
                    Time.timeScale	= 0;	
                    GameInit.ShowMsg	= true;
                    GameInit.MsgTxt	= "\nSave current\ngame progress?";
                }			
            } else {
                GameInit.MsgTxtB	= "Can't save during\na mission";
                GameInit.ShowMsgB	= true;
            }
        }   
    }

    public virtual  void LateUpdate (){
        // Turns the flag to the camera's yaw so it faces the viewer.
        tmpflag.transform.rotation	= Quaternion.Euler(tmpflag.transform.rotation.eulerAngles.x, Camera.main.transform.rotation.eulerAngles.y, tmpflag.transform.rotation.eulerAngles.z);
    }

    /// <summary>
    /// decide 1 saves and 2 cancels; both end with decide at 0.
    /// </summary>
    public virtual  IEnumerator checkyesno (){
        yield return new WaitForSeconds(0.2f);

        if (GameInit.decide == 1) {	
            SaveLoadScript.plmney	= GameInit.Money;		    		
            PlayerPrefs.SetInt("plmney", SaveLoadScript.plmney);

            PlayerPrefs.SetInt("actmission", SaveLoadScript.actmission);
            PlayerPrefs.SetInt("actrace", SaveLoadScript.actrace);

            PlayerPrefs.SetInt("hrsmp", SaveLoadScript.horseshoemap);
            PlayerPrefs.SetInt("hrswstle", SaveLoadScript.horsewhistle);

            // The stored spot is the marker shifted 1.5 units along x, and the cast truncates
            // toward zero: a marker x of -300.2 saves -301.
            SaveLoadScript.playrposx	= transform.position.x-1.5f; PlayerPrefs.SetInt("playrposx", (int)SaveLoadScript.playrposx);
            SaveLoadScript.playrposy	= transform.position.y; PlayerPrefs.SetInt("playrposy", (int)SaveLoadScript.playrposy);
            SaveLoadScript.playrposz	= transform.position.z;	PlayerPrefs.SetInt("playrposz", (int)SaveLoadScript.playrposz);
            // The yaw is stored in whole degrees.
            SaveLoadScript.playrot	= transform.rotation.eulerAngles.y;		PlayerPrefs.SetInt("playrot", (int)SaveLoadScript.playrot);

            PlayerPrefs.SetInt("plhat", SaveLoadScript.plhat);
            PlayerPrefs.SetInt("pltops", SaveLoadScript.pltops);
            PlayerPrefs.SetInt("plpants", SaveLoadScript.plpants);

            PlayerPrefs.SetInt("guna", SaveLoadScript.guna);
            PlayerPrefs.SetInt("gunb", SaveLoadScript.gunb);
            PlayerPrefs.SetInt("gunc", SaveLoadScript.gunc);
            PlayerPrefs.SetInt("gund", SaveLoadScript.gund);
            PlayerPrefs.SetInt("gune", SaveLoadScript.gune);
            PlayerPrefs.SetInt("gunf", SaveLoadScript.gunf);

            PlayerPrefs.SetInt("gunammoa", SaveLoadScript.gunammoa);
            PlayerPrefs.SetInt("gunammob", SaveLoadScript.gunammob);
            PlayerPrefs.SetInt("gunammoc", SaveLoadScript.gunammoc);
            PlayerPrefs.SetInt("gunammod", SaveLoadScript.gunammod);
            PlayerPrefs.SetInt("gunammoe", SaveLoadScript.gunammoe);
            PlayerPrefs.SetInt("gunammof", SaveLoadScript.gunammof);

            PlayerPrefs.SetInt("shoeuncka", SaveLoadScript.shoea);
            PlayerPrefs.SetInt("shoeunckb", SaveLoadScript.shoeb);
            PlayerPrefs.SetInt("shoeunckc", SaveLoadScript.shoec);
            PlayerPrefs.SetInt("shoeunckd", SaveLoadScript.shoed);
            PlayerPrefs.SetInt("shoeuncke", SaveLoadScript.shoee);
            PlayerPrefs.SetInt("shoeunckf", SaveLoadScript.shoef);
            PlayerPrefs.SetInt("shoeunckg", SaveLoadScript.shoeg);
            PlayerPrefs.SetInt("shoeunckh", SaveLoadScript.shoeh);
            PlayerPrefs.SetInt("shoeuncki", SaveLoadScript.shoei);
            PlayerPrefs.SetInt("shoeunckj", SaveLoadScript.shoej);

            PlayerPrefs.SetInt("shousea", SaveLoadScript.shousea);
            PlayerPrefs.SetInt("shouseb", SaveLoadScript.shouseb);
            PlayerPrefs.SetInt("shousec", SaveLoadScript.shousec);
            PlayerPrefs.SetInt("shoused", SaveLoadScript.shoused);

            GameInit.MsgTxtB	= "Game Saved"; GameInit.ShowMsgB	= true;
            GameInit.decide	= 0;

        }
        if (GameInit.decide == 2) GameInit.decide	= 0;
    }

    public virtual void  OnTriggerExit (Collider otherObj){
        // Clearing entered here lets the next entry prompt again.
        if (otherObj.tag == "Player" && entered) entered	= false;	
    }

    /// <summary>
    /// Re-enables the trigger four seconds of scaled time after entry; while the game is paused
    /// this wait does not advance.
    /// </summary>
    public virtual  IEnumerator cansaveDelay (){
        yield return new WaitForSeconds(4);
        GetComponent<Collider>().enabled	= true;
    }
}
