/*
 * Shows the SaveLoadScript.gunammod count with an icon, hiding both at zero. DoThrow raises the
 * shared throwbmb flag for one second, but only when the player is neither in a car nor in a
 * house.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
[System.Serializable]
public class BtnBombScr : MonoBehaviour
{
	[System.NonSerialized]
	 static public int throwbmb;
	 public Text drtxt;
	 public Image btnIcon;
	 public void  LateUpdate (){
	 	if(SaveLoadScript.gunammod>0){
	 		if(!btnIcon.enabled)btnIcon.enabled=true;
	 		drtxt.text="" + SaveLoadScript.gunammod;
	 	}else{
	 		btnIcon.enabled=false;
	 		drtxt.text="";
	 	}
	 }
	 public void  DoThrow (){
	 	if((CamSrc.PlinCar==false) && (GameInit.inHouse==false)){
	 		// A second press is ignored until EndThrow clears the flag.
	 		if(throwbmb==0){
				throwbmb=1;
				StartCoroutine( EndThrow());
	 		}
	 	}
	 }
	 public IEnumerator  EndThrow (){
		yield return new WaitForSeconds(1);
		throwbmb=0;
	 }
}
