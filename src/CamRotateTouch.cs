/*
 * Maps a drag of the first touch, begun on the right half of the screen, to absolute camera angles
 * measured from where the drag began. It writes them to CamSrc.crotx and croty. Its own actv flag
 * is separate from CamRotTouch.actv, which is the flag CamSrc checks before applying those values.
 */
using UnityEngine;
public class CamRotateTouch : MonoBehaviour {
    private Vector3 firstpoint;
    private Vector3 secondpoint;
    private float xAngle = 0.0f;
    private float yAngle = 0.0f;
    private float xAngTemp = 0.0f;
    private float yAngTemp = 0.0f;
    public static bool actv = false;
    void Start() {
        xAngle=0;
        yAngle=0;
        transform.rotation = Quaternion.Euler(yAngle, xAngle, 0);
    }
    void Update () {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            if(Input.GetTouch(0).position.x > Screen.width / 2){
                actv = true;
                firstpoint = Input.GetTouch(0).position;
                xAngTemp = xAngle;
                yAngTemp = yAngle;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) {
                CamSrc.crotx = 0;
                CamSrc.croty = 0;
                actv = false;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved && actv == true)
            {
                // Each move sets CamSrc.locktimer to 15, which CamSrc counts down before going
                // back to the behind-player placement.
                CamSrc.locktimer = 15;
                secondpoint = Input.GetTouch(0).position ;
                // A drag across the full screen width adds 180 degrees of yaw, and across the full
                // height 90 degrees of pitch, with upward drags lowering yAngle. Example: with a
                // width of 1000, a 250 px drag to the right from xAngTemp 0 gives xAngle 45.
                xAngle = xAngTemp + (secondpoint.x - firstpoint.x) * 180.0f / Screen.width;
                yAngle = yAngTemp - (secondpoint.y - firstpoint.y) * 90.0f / Screen.height;
                CamSrc.crotx = yAngle;
                CamSrc.croty = xAngle;
            }
        }
    }
}
