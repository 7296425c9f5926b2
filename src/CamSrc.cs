/*
 * Follows the object tagged Player in each LateUpdate and holds static flags that other scripts
 * read and set. The camera's y angle is smoothed toward the target's. In a car or in behind-player
 * mode, the camera is placed behind and above the target at that angle; while locktimer is running
 * it sits on the target itself.
 */
using UnityEngine;
public class CamSrc : MonoBehaviour {
    public static Transform whoToLookAt;
    public float smoothTime = 0.3F;
    private float yVelocity = 0.0F;
    public float distanceAbove = 3.0f;
    public float distanceAway = 5.0f;
    private Vector3 velocity = Vector3.zero;
    public bool behindPlayer = true;
    public static int refrsh;
    public static bool PlinCar;
    public static bool lockCtrls;
    public static int carbtn;
    public static int carlftrit;
    public static float pedalert;
    public static float crotx;
    public static float croty;
    public static float locktimer;
    private GameObject tmpcamera;
    Vector3 newPosition;
    float yAngle;
    /// <summary>
    /// Needs a Player-tagged object and a child named CameraOffset; if either is missing, the
    /// lookup chain throws.
    /// </summary>
    void Start() {
        lockCtrls = false;
        refrsh = 0;
        pedalert = 0;
        PlinCar = false;
        locktimer =0;
        whoToLookAt = GameObject.FindGameObjectWithTag("Player").transform;
        tmpcamera = transform.Find("CameraOffset").gameObject;
    }

    void LateUpdate() {
        if(CamRotTouch.actv == true && !GameInit.ShowMsg && !GameInit.paused) transform.localEulerAngles += new Vector3(-crotx, croty, 0);
        if(pedalert > 0) pedalert-= Time.deltaTime;
        // Either value re-finds the Player-tagged object and then clears the request.
        if(refrsh == 1){
        	Refresh();
        	refrsh = 0;
        }
        if(refrsh == 2){
        	Refresh();
        	refrsh = 0;
        }

        // In the lock branch below, locktimer is lowered again, so while that branch runs it falls
        // by 12 per second: a value of 15 lasts about 1.25 seconds.
        if(locktimer>0) locktimer -= 6*Time.deltaTime;
        if (whoToLookAt != null) { 
            yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, whoToLookAt.eulerAngles.y, ref yVelocity, smoothTime); 
            newPosition = whoToLookAt.position; 
            if (PlinCar == true) {
                // distanceAway is changed after it is used, so the new distance takes effect from
                // the next frame. Example: yAngle 0, distanceAbove 3 and distanceAway 3 place the
                // camera at the target plus (0, 3, -3).
                newPosition += Quaternion.Euler(0, yAngle, 0) * new Vector3(0, distanceAbove, -distanceAway);
                smoothTime = 0.7f;
                distanceAway = 3f;
            }
            else if (locktimer > 0) {
                locktimer -= 6*Time.deltaTime;
                smoothTime = 10;
            }
            else if (behindPlayer == true) {
                newPosition += Quaternion.Euler(0, yAngle, 0) * new Vector3(0, distanceAbove, -distanceAway);
                smoothTime = 0.8f;
                distanceAway = 0.2f;
            }
            else distanceAway = 0;
            transform.position = newPosition; 
            transform.LookAt(whoToLookAt); 

        }

    }
    public void Refresh(){
        whoToLookAt = GameObject.FindGameObjectWithTag("Player").transform;
    }
}
