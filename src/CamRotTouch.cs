/*
 * Turns the follow camera from touch drags. A touch that begins on this object's GUITexture sets
 * the static actv flag. Each Moved touch then writes its frame delta, scaled by rotateSpeed, into
 * CamSrc.crotx and croty, which CamSrc adds to its angles while actv is set.
 */
using UnityEngine;
public class CamRotTouch : MonoBehaviour {
    public Vector2 rotateSpeed = Vector2.one;
    public static bool actv = false;
    void Update () {
        int i;
        Touch touch;
        if (Input.touchCount > 0 && CamSrc.PlinCar == false) {
            // A finger held still turns nothing: only this frame's Moved touches set the deltas.
            CamSrc.crotx = 0;
            CamSrc.croty = 0;
            for (i = 0; i < Input.touchCount; i++) {
                touch = Input.GetTouch(i);
                // Requires a GUITexture on this object. Any touch that ends or is cancelled clears
                // actv, not only the one that began on the pad.
                if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)) actv = true;
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
                    CamSrc.crotx = 0;
                    CamSrc.croty = 0;
                    actv = false;
                }
                if (touch.phase == TouchPhase.Moved && actv == true) {
                    CamSrc.locktimer = 15;
                    // Vertical motion feeds pitch and horizontal motion feeds yaw. Example: delta
                    // (10, 4) with rotateSpeed (0.2, 0.3) gives crotx 0.8 and croty 3.
                    CamSrc.crotx = touch.deltaPosition.y * rotateSpeed.x ;
                    CamSrc.croty = touch.deltaPosition.x * rotateSpeed.y ;
                }
            }
        }
    }
}
