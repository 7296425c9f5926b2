/*
 * DoRide raises the shared atck flag for half a second, ignoring presses while it is already set
 * or while CamSrc.lockCtrls is true.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
[System.Serializable]
public class BtnRide : MonoBehaviour
{
	[System.NonSerialized]
	 static public int atck;
	 public void  DoRide (){
	 		if(atck==0 && CamSrc.lockCtrls==false){
				atck=1;
				StartCoroutine(EndRide());
			}
	 }
	 public IEnumerator  EndRide (){
		yield return new WaitForSeconds(0.5f);
		atck=0;
	 }
}
