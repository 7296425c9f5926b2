/*
 * Offers a drink when the player walks in on foot. Entering the trigger pauses time and raises a
 * yes/no prompt through GameInit, and on a yes checkyesno charges 10 and adds 25 health.
 */
using UnityEngine;
using System.Collections;
public class BuyDrinkScr : MonoBehaviour {
    bool entered;
    /// <summary>
    /// Nothing happens if another prompt is up or an earlier answer is still pending. The collider
    /// is turned off at once so the prompt cannot be raised again before cansaveDelay turns it back
    /// on.
    /// </summary>
    void OnTriggerEnter(Collider otherObj) {
        if (otherObj.tag == "Player" && !CamSrc.PlinCar)
        if(!entered && !GameInit.ShowMsg && GameInit.decide == 0){
            entered = true;
            GetComponent<Collider>().enabled = false;
            StartCoroutine(cansaveDelay());
            StartCoroutine(checkyesno());
            Time.timeScale = 0;
            GameInit.ShowMsg = true;
            GameInit.MsgTxt = "BUY A DRINK?\nCOST: 10$\n\n" + "(health+25%)";
        }
    }
    void OnTriggerExit(Collider otherObj) {
        if (otherObj.tag == "Player" && entered == true)
            entered = false;
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so with timeScale at 0 this waits until time runs again.
    /// decide is read only once: 1 buys, 2 just clears it, and a value still at 0 is left alone.
    /// </summary>
    IEnumerator checkyesno(){
        yield return new WaitForSeconds(0.2f);
        if(GameInit.decide == 1){
            if(GameInit.Money >= 10){
	            GameInit.Money -= 10;
	            GameInit.Health += 25;
	            GetComponent<AudioSource>().Play ();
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
    IEnumerator cansaveDelay(){
        yield return new WaitForSeconds(4);
        GetComponent<Collider>().enabled = true;
    }
}
