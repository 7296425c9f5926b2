/*
 * Sells a safehouse through the same pause-and-prompt pattern as the drink trigger. Entering the
 * trigger pauses time and asks the question. On a yes, checkyesno charges housePrice, sets the
 * house's owned flag in SaveLoadScript and activates houseDoor. For ids 1 to 3, Start removes the
 * trigger when that flag is already 1, so a bought house is not offered again.
 */
using UnityEngine;
using System.Collections;
public class BuyHouse : MonoBehaviour {
    bool entered;
    /// <summary>
    /// Ids 1 to 3 map to shousea, shouseb and shousec. Other ids still charge and activate the
    /// door, but set no flag.
    /// </summary>
    public int safehouseID = 0;
    public int housePrice = 1000;
    public GameObject houseDoor;
    void Start () {
	    switch(safehouseID){
	        case 1:
                if(SaveLoadScript.shousea == 1) Destroy(gameObject);
	            break;
	        case 2:
	            if(SaveLoadScript.shouseb == 1) Destroy(gameObject);
	            break;
	        case 3:
	            if(SaveLoadScript.shousec == 1) Destroy(gameObject);
	            break;
	    }
	}
    void OnTriggerEnter(Collider otherObj) {
        if (otherObj.tag == "Player" && !CamSrc.PlinCar)
        if(!entered && !GameInit.ShowMsg && GameInit.decide == 0){
            entered = true;
            GetComponent<Collider>().enabled = false;
            StartCoroutine(cansaveDelay());
            StartCoroutine(checkyesno());
            Time.timeScale = 0;
            GameInit.ShowMsg = true;
            GameInit.MsgTxt = "\nBUY THIS PROPERTY?\n\nCOST: " +housePrice+"$";
        }
    }
    IEnumerator checkyesno(){
        yield return new WaitForSeconds(0.2f);
        if(GameInit.decide == 1){
            if(GameInit.Money >= housePrice){
	            GameInit.Money -= housePrice;
	            switch(safehouseID){
	                case 1:
	                     if(SaveLoadScript.shousea == 0) SaveLoadScript.shousea = 1;
	                    break;
	                case 2:
	                     if(SaveLoadScript.shouseb == 0) SaveLoadScript.shouseb = 1;
	                    break;
	                case 3:
	                     if(SaveLoadScript.shousec == 0) SaveLoadScript.shousec = 1;
	                    break;
        	    }
	            GameInit.MsgTxtB = "Property bought.\nYou can save your progress\ninside.";
                GameInit.ShowMsgB = true;
                houseDoor.SetActive(true);
	            GetComponent<AudioSource>().Play ();
	            // Destroying after one second leaves the AudioSource on this object time to play.
	            // Moving it to y -1000 in the meantime takes the trigger out of the player's
	            // reach.
	            Destroy(gameObject,1);
	            transform.position = new Vector3(transform.position.x, -1000, transform.position.z);
	        }
            else{
                GameInit.MsgTxtB = "Not enough money";
                GameInit.ShowMsgB = true;
            }
            GameInit.decide = 0;
        }
        if(GameInit.decide == 2){
            GameInit.decide = 0;
        }
    }
    /// <summary>
    /// Here entered is cleared after 3 seconds of scaled time, since no OnTriggerExit resets it.
    /// </summary>
    IEnumerator cansaveDelay(){
        yield return new WaitForSeconds(3);
        GetComponent<Collider>().enabled = true;
        entered = false;
    }
}
