/*
 * Destroys ObjToClose when a touch begins on this GUITexture or when it is clicked with the mouse.
 */
using UnityEngine;
[System.Serializable]
public class BtnCloseMsg : MonoBehaviour
{
	public GameObject ObjToClose;
	public void LateUpdate () {
		if(Input.touchCount > 0) {
			for(int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)) {
					Destroy(ObjToClose);
				}
			}
		}
	}
	
	public void  OnMouseDown (){
		Destroy(ObjToClose);
	}
}
