using UnityEngine;

[System.Serializable]
public class TreChestScript : MonoBehaviour {

public GameObject particle;
public GameObject OpenTresurePref;
public int giveCash = 100;
private bool opened;
void OnTriggerStay (Collider other) {
	// The chest opens once, while the player stands inside it and stratk is 1.
	if(other.tag == "Player" && BtnShoot.stratk == 1 && !opened){
		opened = true;
		GameInit.ShowMsgB = false;
		Instantiate(particle,transform.position,transform.rotation);
		Instantiate(OpenTresurePref,transform.position,transform.rotation);
		GameInit.Money += giveCash;
		GameInit.MsgTxtB = "Got $"+giveCash;
		GameInit.ShowMsgB = true;
		// The chest goes at the end of the frame; opened stops a second payout before then.
		Destroy(gameObject);
		
	}
}

void OnTriggerEnter (Collider other) {
	if(other.tag == "Player"){
		
		GameInit.MsgTxtB = "Press 'Shoot' button\nto open.";
		GameInit.ShowMsgB = true;
		
	}
}

}
