/*
 * Locks camera controls while the child CameraB spins, unlocking after 2.5 s, before the object
 * destroys itself at 3 s.
 */
using UnityEngine;
using System.Collections;

public class LoadingMap : MonoBehaviour {
	private GameObject tmpcam;

	IEnumerator Start (){
		CamSrc.lockCtrls=true;
		tmpcam=gameObject.transform.Find("CameraB").gameObject;
		Destroy(gameObject,3);
		yield return new WaitForSeconds(2.5f);
		CamSrc.lockCtrls=false;
	}

	void  Update (){
		tmpcam.transform.Rotate(0,900*Time.deltaTime,0);
	}



}
