/*
 * Keeps a map view and player icon in line with a target each frame: in minimap mode the target is
 * the main camera, otherwise playerPos itself. playerPos takes the target's ground position and
 * yaw, and the minimap recenters on it.
 */
using UnityEngine;

[System.Serializable]
public class RadarScr : MonoBehaviour {

    private GameObject cammain;

    public bool isMinimap	= true;

    public GameObject playerPos;

    public Camera cameraMap;

    public GameObject blips;

    public virtual void  Start (){
        if (isMinimap) {
            cammain	= Camera.main.gameObject; // Fetch the object that holds the main camera, setting it as our target
            transform.position	= new Vector3(cammain.transform.position.x, transform.position.y, cammain.transform.position.z);
        } else cammain	= playerPos.gameObject;
    }

    public virtual void OnEnable (){
        int childCount	= blips.transform.childCount;
        // Icon size follows the zoom, truncated to a whole number: an orthographic size of 50
        // gives 12, with a zero z scale.
        int iconsScale	= (int)(cameraMap.orthographicSize / 4);					
        for (int ii	= childCount-1; ii >= 0; ii--) blips.transform.GetChild(ii).transform.localScale	= new Vector3(iconsScale, iconsScale, 0f);

        if (!isMinimap) transform.position	= new Vector3(playerPos.transform.position.x, transform.position.y, playerPos.transform.position.z);
    }

    public virtual  void LateUpdate (){
        playerPos.transform.position	= new Vector3(cammain.transform.position.x, playerPos.transform.position.y, cammain.transform.position.z);

        playerPos.transform.rotation	= Quaternion.Euler(playerPos.transform.rotation.eulerAngles.x, cammain.transform.rotation.eulerAngles.y, playerPos.transform.rotation.eulerAngles.z);

        if (isMinimap) transform.position	= new Vector3(cammain.transform.position.x, transform.position.y, cammain.transform.position.z);
    }
}
