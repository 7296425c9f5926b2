/*
 * Acts as a yes or no button for the GameInit.ShowMsg dialog: it is shown and game time is paused
 * while the dialog is up. Answering writes GameInit.decide, 1 for yes or 2 for no, hides the
 * dialog and resumes time.
 */
using UnityEngine;
[System.Serializable]
public class BtnYesNoScr : MonoBehaviour
{
	public bool isYes=true;
	public void  Update (){
	 	if(GameInit.ShowMsg){
	 		GetComponent<GUITexture>().enabled=true;
	 		Time.timeScale=0;
			if(Input.touchCount > 0) {
				for(int i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch(i);
					if(touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)) {
						GameInit.ShowMsg=false;
						if(isYes){GameInit.decide=1;}else{GameInit.decide=2;}
						Time.timeScale=1;
					}
				}
			}
			// Keyboard answers ignore isYes: releasing Fire1 always means yes and releasing Jump
			// always means no, and each button instance runs these checks.
			if( Input.GetButtonUp ("Fire1") ) {
				GameInit.ShowMsg=false;
				GameInit.decide=1;
				Time.timeScale=1;
			}
			if( Input.GetButtonUp ("Jump") ) {
				GameInit.ShowMsg=false;
				GameInit.decide=2;
				Time.timeScale=1;
			}
		}else{
	 		GetComponent<GUITexture>().enabled=false;
		}
	}
	 public void  OnMouseDown (){
		GameInit.ShowMsg=false;
		if(isYes){GameInit.decide=1;}else{GameInit.decide=2;}
		Time.timeScale=1;
	 }
}
