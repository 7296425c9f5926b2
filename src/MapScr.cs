/*
 * Clamps the map camera's zoom to 280..600, resets it to 500 on each enable, and scales every blip
 * to the zoom.
 */
using UnityEngine;

public class MapScr : MonoBehaviour {
public Camera cameraMap;
public GameObject blips;

	void OnEnable () {
		cameraMap.orthographicSize=500;
	}

	void  Update (){
		if (cameraMap.orthographicSize>600)
		{
			cameraMap.orthographicSize=600;
		}
		if (cameraMap.orthographicSize<280)
		{
			cameraMap.orthographicSize=280;
		}
		
		int numChildren=blips.transform.childCount;
		// The cast truncates: a size of 500 gives 41.67, so blips get scale 41.
		int blipScale=(int)(cameraMap.orthographicSize/12);

		for(int actchild=numChildren-1;actchild>=0;actchild--)
		{
		    blips.transform.GetChild(actchild).transform.localScale=new Vector3(blipScale, blipScale, 0);
		}
	}
}
