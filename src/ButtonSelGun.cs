/*
 * Drives one weapon or item slot button in the inventory bar. CheckGun reads the ammo counts and
 * item flags in SaveLoadScript, then shows or hides this slot's icon, background image, button and
 * count text. SelectGun stores gunID in GameInit.selgun. CheckGun runs on Start and on every
 * OnEnable, so the slot is refreshed each time the object is enabled. Both methods move the shared
 * selection highlight onto this button when its id is the selected one, so one highlight object
 * follows whichever slot was last picked or last found selected.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonSelGun : MonoBehaviour {
	/// <summary>
	/// Chooses which SaveLoadScript value CheckGun reads. Ids 1, 2, 3, 5 and 6 are ammo counts, 10
	/// and 11 are shown by a fixed name, and 0 only clears the text. Any other value leaves the
	/// widgets as they were set in the scene.
	/// </summary>
	public int gunID;
	public Text ammoText;
	public Image gunIcon;
	public Button myButtonIcon;
	public Image selection;
	public Image myImage;
	void Start(){
		CheckGun ();
	}
	/// <summary>
	/// Does nothing while GameInit.inHouse is set. The two position writes copy this button's x and
	/// then its y onto selection, keeping the highlight's own z. Both guards always pass here,
	/// because selgun was just set to gunID.
	/// </summary>
	public void SelectGun(){
		if(!GameInit.inHouse){
			GameInit.selgun = gunID;
			BtnGuardScr.guarded = 1;
			GetComponent<AudioSource>().Play ();
			if(GameInit.selgun == gunID)  selection.transform.position = new Vector3(transform.position.x, selection.transform.position.y, selection.transform.position.z);
			if(GameInit.selgun == gunID)  selection.transform.position = new Vector3(selection.transform.position.x, transform.position.y, selection.transform.position.z);
		}
	}
	void OnEnable () {
		CheckGun ();
	}
	/// <summary>
	/// Each slot case follows one pattern. A value above zero enables gunIcon, myImage and
	/// myButtonIcon and writes the count, or the fixed label for 10 and 11. Zero or less disables
	/// all three and blanks the text, so the disabled Button no longer takes clicks.
	/// </summary>
	public void CheckGun () {
        switch(gunID){
            case 0:
                // Slot 0 keeps its icon and button as placed and only shows no count.
                ammoText.text = ""; 
                break;
            case 1:
                if(SaveLoadScript.gunammoa > 0){
                    gunIcon.enabled = true;
                    myImage.enabled = true;
                    // Example: gunammoa 37 gives the text "37"; the empty-string prefix turns the
                    // int into a string.
                    ammoText.text = ""+SaveLoadScript.gunammoa;
                    myButtonIcon.enabled=true;
                }
                else{
                    gunIcon.enabled = false;
	                myImage.enabled = false;
	                ammoText.text = "";
	                myButtonIcon.enabled=false;
                }
                break;
            case 2:
                if(SaveLoadScript.gunammob > 0){
                    gunIcon.enabled = true;
                    myImage.enabled = true;
                    ammoText.text = ""+SaveLoadScript.gunammob;
                    myButtonIcon.enabled=true;
                }
                else{
                    gunIcon.enabled = false;
	                myImage.enabled = false;
	                ammoText.text = "";
	                myButtonIcon.enabled=false;
                }
                break;
            case 3:
                if(SaveLoadScript.gunammoc > 0){
                    gunIcon.enabled = true;
                    myImage.enabled = true;
                    ammoText.text = ""+SaveLoadScript.gunammoc;
                    myButtonIcon.enabled=true;
                }
                else{
                    gunIcon.enabled = false;
	                myImage.enabled = false;
	                ammoText.text = "";
	                myButtonIcon.enabled=false;
                }
                break;
            
            case 5:
                if(SaveLoadScript.gunammoe > 0){
                    gunIcon.enabled = true;
                    myImage.enabled = true;
                    ammoText.text = ""+SaveLoadScript.gunammoe;
                    myButtonIcon.enabled=true;
                }
                else{
                    gunIcon.enabled = false;
	                myImage.enabled = false;
	                ammoText.text = "";
	                myButtonIcon.enabled=false;
                }
                break; 
            case 6:
                if(SaveLoadScript.gunammof > 0){
                    gunIcon.enabled = true;
                    myImage.enabled = true;
                    ammoText.text = ""+SaveLoadScript.gunammof;
                    myButtonIcon.enabled=true;
                }
                else{
                    gunIcon.enabled = false;
	                myImage.enabled = false;
	                ammoText.text = "";
	                myButtonIcon.enabled=false;
                }
                break;
            case 10:
                if(SaveLoadScript.horsewhistle > 0){
                    gunIcon.enabled = true;
                    myImage.enabled = true;
                    ammoText.text = "Horse Whistle";
                    myButtonIcon.enabled=true;
                }
                else{
                    gunIcon.enabled = false;
	                myImage.enabled = false;
	                ammoText.text = "";
	                myButtonIcon.enabled=false;
                }
                break;
            case 11:
                // Slot 11 is shown when SaveLoadScript.outfita is above zero.
                if(SaveLoadScript.outfita > 0){
                    gunIcon.enabled = true;
                    myImage.enabled = true;
                    ammoText.text = "Unicorn Whistle";
                    myButtonIcon.enabled=true;
                }
                else{
                    gunIcon.enabled = false;
	                myImage.enabled = false;
	                ammoText.text = "";
	                myButtonIcon.enabled=false;
                }
                break;
            
        }
		// Runs after the refresh. When this slot matches GameInit.selgun, the highlight jumps to
		// it even if the selection changed while this slot was disabled.
		if(GameInit.selgun == gunID) selection.transform.position = new Vector3(transform.position.x, selection.transform.position.y, selection.transform.position.z);
		if(GameInit.selgun == gunID) selection.transform.position = new Vector3(selection.transform.position.x, transform.position.y, selection.transform.position.z);
	}
}
