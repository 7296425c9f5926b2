/*
 * Every frame, hides all seven on-foot UI objects while CamSrc.PlinCar is true and shows them
 * again once the player is on foot.
 */
using UnityEngine;

public class OnFootShowScr: MonoBehaviour{

	public GameObject guiA;
	public GameObject guiB;
	public GameObject guiC;
	public GameObject guiD;
	public GameObject guiE;
	public GameObject guiF;
	public GameObject guiG;
	
	void  Update (){
		
	if (CamSrc.PlinCar)
	{
		guiA.SetActive(false);
		guiB.SetActive(false);
		guiC.SetActive(false);
		guiD.SetActive(false);
		guiE.SetActive(false);
		guiF.SetActive(false);
		guiG.SetActive(false);
	}
	else
	{
		guiA.SetActive(true);
		guiB.SetActive(true);
		guiC.SetActive(true);
		guiD.SetActive(true);
		guiE.SetActive(true);
		guiF.SetActive(true);
		guiG.SetActive(true);
	}

}
}
