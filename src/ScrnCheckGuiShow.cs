/*
 * Removes this object if isLarge is 1 on screens narrower than 500 pixels, or 0 on wider ones;
 * exactly 500 keeps it.
 */
using UnityEngine;

[System.Serializable]
public class ScrnCheckGuiShow : MonoBehaviour {

    public int isLarge	= 1;

    public virtual void Start (){
        if ( Screen.width < 500) {
            if (isLarge == 1) Destroy (gameObject);
        }
		
        if ( Screen.width > 500) {
            if (isLarge == 0) Destroy (gameObject);
        }
    }
}
