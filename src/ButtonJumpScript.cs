/*
 * DoJump sets the shared jumping value to 5, and EndJump resets it to 0 one second later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
[System.Serializable]
public class ButtonJumpScript : MonoBehaviour
{
	[System.NonSerialized]
	 static public int jumping;
	 public void  DoJump (){
		jumping =5;
		StartCoroutine(EndJump());
	 }
	 public IEnumerator  EndJump (){
		yield return new WaitForSeconds(1);
		jumping=0;
	 }
}
