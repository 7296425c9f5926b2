/*
 * Runs a shop button that sells a weapon or its ammo. For ids 2, 3 and 5, CheckWeapons sets
 * GunPrice to NewGunPrice while the gun is unowned; for ids 1 and 4, and once the gun is owned, it
 * uses AmmoPrice. It also writes the matching label. BuyWeapon charges that GunPrice, marks the
 * gun owned, adds giveAmmo to its counter in SaveLoadScript and calls CheckWeapons again, so after
 * the first purchase the same button switches to the ammo price. Clicks are ignored while
 * GameInit.inHouse is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyGunScr : MonoBehaviour {
	/// <summary>
	/// Selects the SaveLoadScript owned flag and ammo counter, and the label layout. Ids 1 to 6 can
	/// be bought, and id 4 is labelled as dynamites.
	/// </summary>
	public int GunID = 1;
	public string GunName = "Gun";
	public int giveAmmo = 50;
	public int GunPrice = 50;
    /// <summary>
    /// Price charged while the gun is not yet owned. AmmoPrice is charged for refills, and always
    /// for ids 1 and 4.
    /// </summary>
    public int NewGunPrice = 50;
	public int AmmoPrice = 50;
    public Text gunText;
	void Start(){
        CheckWeapons();
    }
    public void onClick(){
		if(!GameInit.inHouse) BuyWeapon(); 
	}	
	/// <summary>
	/// The cash check uses GunPrice as last set by CheckWeapons, so CheckWeapons must run first, as
	/// Start does.
	/// </summary>
	public void BuyWeapon(){

		if (GameInit.Money >= GunPrice) {
			switch(GunID){
				case 1:							// weapons that give ammo
					// Money is taken only if the counter is below its cap, which is 999 here and 9
					// for id 4. At or above the cap the player sees "Maxed out ammo" and keeps the
					// money.
					if (SaveLoadScript.gunammoa < 999) {
						SaveLoadScript.guna = 1;
						SaveLoadScript.gunammoa += giveAmmo;
						GameInit.Money -= GunPrice;
					} else {
                        GameInit.MsgTxtB = "Maxed out ammo";
                        GameInit.ShowMsgB = true;
                    }
                    break;
                case 2:							
                    if (SaveLoadScript.gunammob < 999) {
                        SaveLoadScript.gunb = 1;
                        SaveLoadScript.gunammob += giveAmmo;
                        GameInit.Money -= GunPrice;
                    } else {
                        GameInit.MsgTxtB = "Maxed out ammo";
                        GameInit.ShowMsgB = true;
                    }
                    break;
                case 3:							
                    if (SaveLoadScript.gunammoc < 999) {
                        SaveLoadScript.gunc = 1;
                        SaveLoadScript.gunammoc += giveAmmo;
                        GameInit.Money -= GunPrice;
                    } else {
                        GameInit.MsgTxtB = "Maxed out ammo";
                        GameInit.ShowMsgB = true;
                    }
                    break;
                case 4:							
                    if (SaveLoadScript.gunammod < 9) {
                        SaveLoadScript.gund = 1;
                        SaveLoadScript.gunammod += giveAmmo;
                        GameInit.Money -= GunPrice;
                    } else {
                        GameInit.MsgTxtB = "Maxed out ammo";
                        GameInit.ShowMsgB = true;
                    }
                    break;
                case 5:							
                    if (SaveLoadScript.gunammoe < 999) {
                        SaveLoadScript.gune = 1;
                        SaveLoadScript.gunammoe += giveAmmo;
                        GameInit.Money -= GunPrice;
                    } else {
                        GameInit.MsgTxtB = "Maxed out ammo";
                        GameInit.ShowMsgB = true;
                    }
                    break;
                case 6:							
                    if (SaveLoadScript.gunammof < 999) {
                        SaveLoadScript.gunf = 1;
                        SaveLoadScript.gunammof += giveAmmo;
                        GameInit.Money -= GunPrice;
                    } else {
                        GameInit.MsgTxtB = "Maxed out ammo";
                        GameInit.ShowMsgB = true;
                    }
                    break;
			}
			// check for ammo limit
			if(SaveLoadScript.gunammoa > 999) SaveLoadScript.gunammoa = 999;
            if(SaveLoadScript.gunammob > 999) SaveLoadScript.gunammob = 999;
            if(SaveLoadScript.gunammoc > 999) SaveLoadScript.gunammoc = 999;
            if(SaveLoadScript.gunammod > 9) SaveLoadScript.gunammod = 9;
            if(SaveLoadScript.gunammoe > 999) SaveLoadScript.gunammoe = 999;
            if(SaveLoadScript.gunammof > 999) SaveLoadScript.gunammof= 999;
			// Refreshes price and label, so a newly bought gun's next press sells ammo at
			// AmmoPrice. The sound also plays when the cap blocked the purchase.
			CheckWeapons();
			GetComponent<AudioSource>().Play ();
		} else {
            GameInit.MsgTxtB = "Not enough cash";
            GameInit.ShowMsgB = true;
        }
	}
    /// <summary>
    /// Ids 1 and 4 are always priced as refills. An id with no case here, such as 6, keeps its
    /// inspector GunPrice and its existing label.
    /// </summary>
    public void CheckWeapons(){
        switch(GunID){
            case 1:
                GunPrice = AmmoPrice;
                gunText.text = GunName+" (+"+giveAmmo+" Ammo)\n<color=red>Cost $"+GunPrice+"</color>"+"\n\nBUY";
                break;
            case 2:
                if(SaveLoadScript.gunb == 0){
                    GunPrice = NewGunPrice;
                    // A gun not yet bought shows its damage and speed ratings instead of the ammo
                    // amount.
                    gunText.text = GunName+"\nDmg: 9/10 | Spd: 3/10\n<color=red>Cost $"+GunPrice+"</color>"+"\nBUY";
                }
                else{
                    GunPrice = AmmoPrice;
                    gunText.text = GunName+" (+"+giveAmmo+" Ammo)\n<color=red>Cost $"+GunPrice+"</color>"+"\n\nBUY";
                }
                    break;
            case 3:
                if(SaveLoadScript.gunc == 0){
                    GunPrice = NewGunPrice;
                    gunText.text = GunName+"\nDmg: 7/10 | Spd: 5/10\n<color=red>Cost $"+GunPrice+"</color>"+"\nBUY";
                }
                else{
                    GunPrice = AmmoPrice;
                    gunText.text = GunName+" (+"+giveAmmo+" Ammo)\n<color=red>Cost $"+GunPrice+"</color>"+"\n\nBUY";
                }
                break;
            case 4:
                GunPrice = AmmoPrice;
                gunText.text = GunName+" (+"+giveAmmo+" Dynamites)\n<color=red>Cost $"+GunPrice+"</color>"+"\n\nBUY";
                break;
            case 5:
                if(SaveLoadScript.gune == 0){
                    GunPrice = NewGunPrice;
                    gunText.text = GunName+"\nDmg: 5/10 | Spd: 7/10\n<color=red>Cost $"+GunPrice+"</color>"+"\nBUY";
                }
                else{
                    GunPrice = AmmoPrice;
                    gunText.text = GunName+" (+"+giveAmmo+" Ammo)\n<color=red>Cost $"+GunPrice+"</color>"+"\n\nBUY";
                }
                break;


        }
    }
}
