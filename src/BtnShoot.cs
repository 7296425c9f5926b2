/*
 * DoShoot sets the shared stratk flag and clears CamRotTouch.actv; EndShoot clears stratk.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class BtnShoot : MonoBehaviour
{
	[System.NonSerialized]
	 static public int stratk;
	 public void  DoShoot (){
		CamRotTouch.actv=false;
		stratk=1;
	 }
	 public void  EndShoot (){
		stratk=0;
	 }
}
