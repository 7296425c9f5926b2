/*
 * Opens MenuPref and pauses the game when the player enters on foot, and keeps the trigger from
 * firing again until the player has left.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class ShowGunsMenu : MonoBehaviour
{
private bool entered;
public  GameObject MenuPref;
public virtual void OnTriggerEnter(Collider otherObj)
{
// The & operators evaluate every test; entered stays true until 0.3 s after the player exits.
if ((otherObj.tag=="Player")&!CamSrc.PlinCar&!entered)
{
entered = true;
MenuPref.gameObject.SetActive(true);
GetComponent<Collider>().enabled = false;
// WaitForSeconds counts scaled time, so with timeScale at 0 the collider stays off until time runs
// again and 4 s pass.
StartCoroutine(cansaveDelay());
GameInit.paused = true;
Time.timeScale = 0;
}
}
public virtual IEnumerator OnTriggerExit(Collider otherObj)
{
yield return new WaitForSeconds(0.3f);
if (otherObj.tag=="Player" && entered)
entered = false;
}
public virtual IEnumerator cansaveDelay()
{
yield return new WaitForSeconds(4);
GetComponent<Collider>().enabled = true;
}
}
