/*
 * Sells one-time items from a shop button. Id 1 maps to the SaveLoadScript flag horseshoemap and
 * id 2 to horsewhistle. Start shows the price, or a red PURCHASED label when the flag is already
 * 1. BuyItem charges once, sets the flag and switches the label the same way. Clicks are ignored
 * while GameInit.inHouse is set.
 */
using UnityEngine;
public class BuyItemScr:MonoBehaviour{
    public int ItemID = 1;
    public string ItemName = "Item";
    public int ItemPrice = 100;
    public UnityEngine.UI.Text ItemText;
    void Start(){

        ItemText.text = ItemName+"\n$"+ItemPrice+"\nBUY";
        if(ItemID == 1 && SaveLoadScript.horseshoemap == 1){
            ItemText.text = ItemName+"\n\nPURCHASED";
            ItemText.color = Color.red;
        }
        if(ItemID == 2 && SaveLoadScript.horsewhistle == 1){
            ItemText.text = ItemName+"\n\nPURCHASED";
            ItemText.color = Color.red;
        }
    }
    public void onClick(){
        if(!GameInit.inHouse) BuyItem();
    }
    /// <summary>
    /// If the item is already owned and the player can afford it, nothing happens and no money is
    /// taken. The "Not enough cash" message depends only on Money, so it also appears for an owned
    /// item when Money is below ItemPrice. Id 3 does nothing.
    /// </summary>
    public void BuyItem(){
        switch(ItemID){
            case 1:
                if (GameInit.Money>=ItemPrice){
                    if(SaveLoadScript.horseshoemap == 0){
                        SaveLoadScript.horseshoemap = 1;
                        GameInit.Money -= ItemPrice;
                        GetComponent<AudioSource>().Play ();
                        ItemText.text = ItemName+"\n\nPURCHASED";
                        ItemText.color = Color.red;
                    }
                }
                else{
                    GameInit.MsgTxtB = "Not enough cash";
                    GameInit.ShowMsgB = true;
                }        
                break;
            case 2:
                if (GameInit.Money>=ItemPrice){
                    if(SaveLoadScript.horsewhistle == 0){
                        SaveLoadScript.horsewhistle = 1;
                        GameInit.Money -= ItemPrice;
                        GetComponent<AudioSource>().Play ();
                        ItemText.text = ItemName+"\n\nPURCHASED";
                        ItemText.color = Color.red;
                    }
                }
                else{
                    GameInit.MsgTxtB = "Not enough cash";
                    GameInit.ShowMsgB = true;
                }        
                break;
            case 3:
                            
                break;
        }
    }
}
