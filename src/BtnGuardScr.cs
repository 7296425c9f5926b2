/*
 * Maps GameInit.selgun to a weapon sprite and its ammo count each frame.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class BtnGuardScr : MonoBehaviour
{
	[System.NonSerialized]
	 static public int guarded;
	 public Sprite gun0;
	 public Sprite gun1;
	 public Sprite gun2;
	 public Sprite gun3;
	 public Sprite gun4;
	 public Sprite gun5;
	 
	 public Text ammoText;
	 public Image gunIcon;
	 
	 public void  LateUpdate (){
        int getgun = GameInit.selgun;
    	// Value 0 shows no ammo text. Values 5 and 6 use gun4 and gun5, and any other value, such
    	// as 4, leaves the previous sprite and text unchanged.
    	if(getgun==0){
    		gunIcon.sprite=gun0;
			ammoText.text="";
    	}else if(getgun==1){
    		gunIcon.sprite=gun1;
			ammoText.text=""+SaveLoadScript.gunammoa;
    	}else if(getgun==2){
    		gunIcon.sprite=gun2;
			ammoText.text=""+SaveLoadScript.gunammob;
    	}else if(getgun==3){
    		gunIcon.sprite=gun3;
			ammoText.text=""+SaveLoadScript.gunammoc;
    	}else if(getgun==5){
    		gunIcon.sprite=gun4;
			ammoText.text=""+SaveLoadScript.gunammoe;
    	}else if(getgun==6){
    		gunIcon.sprite=gun5;
			ammoText.text=""+SaveLoadScript.gunammof;
    	}
	 }
}
