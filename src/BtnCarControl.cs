/*
 * Shows a car control button only while CamSrc.PlinCar is set. A touch starting on it writes BtnId
 * to CamSrc.carlftrit when BtnId is above 2, or to CamSrc.carbtn otherwise, and a touch ending on
 * it writes 0 back.
 */
using UnityEngine;
[System.Serializable]
public class BtnCarControl : MonoBehaviour
{
	public int BtnId;
	public void  Update (){
	 	if(CamSrc.PlinCar){
	 		GetComponent<GUITexture>().enabled=true;
			if(Input.touchCount > 0) {
				for(int i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch(i);
					if(touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)) {
						if(BtnId>2){
							CamSrc.carlftrit=BtnId;
						}else{
							CamSrc.carbtn=BtnId;
						}
					}else if(touch.phase == TouchPhase.Ended && GetComponent<GUITexture>().HitTest(touch.position)) {
						if(BtnId>2){
							CamSrc.carlftrit=0;
						}else{
							CamSrc.carbtn=0;
						}
					}
				}
			}
		}else{
	 		GetComponent<GUITexture>().enabled=false;
		}
	}
}
