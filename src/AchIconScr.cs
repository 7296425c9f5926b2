/*
 * Shows one shoe icon in the achievement menu and moves it with the shared scroll value. Start
 * picks the locked or unlocked texture from the saved shoe entry that matches shoeivNum. Update
 * then shifts the icon 0.03 units each frame while the value is 1 or 2.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AchIconScr : MonoBehaviour
{
    public int shoeivNum;
    public Texture2D LockIcon;
    public Texture2D shoeivIcon;

	public void Start ()
	{
		// A saved value of 0 shows the lock icon. A shoeivNum outside 1 to 10 leaves the texture
		// as it is.
		if (shoeivNum == 1) ShowIcon(SaveLoadScript.shoea == 0);
		if (shoeivNum == 2) ShowIcon(SaveLoadScript.shoeb == 0);
		if (shoeivNum == 3) ShowIcon(SaveLoadScript.shoec == 0);
		if (shoeivNum == 4) ShowIcon(SaveLoadScript.shoed == 0);
		if (shoeivNum == 5) ShowIcon(SaveLoadScript.shoee == 0);
		if (shoeivNum == 6) ShowIcon(SaveLoadScript.shoef == 0);
		if (shoeivNum == 7) ShowIcon(SaveLoadScript.shoeg == 0);
		if (shoeivNum == 8) ShowIcon(SaveLoadScript.shoeh == 0);
		if (shoeivNum == 9) ShowIcon(SaveLoadScript.shoei == 0);
		if (shoeivNum == 10) ShowIcon(SaveLoadScript.shoej == 0);
	}

	private void ShowIcon (bool locked)
	{
		GetComponent<GUITexture>().texture = locked ? LockIcon : shoeivIcon;
	}

	public void Update ()
	{
		// The step is per frame, not scaled by time, so the scroll speed follows the frame rate.
		if (AchivMenuScr.scrolly == 1)
		{
			Vector3 pos = transform.position;
			pos.y += 0.03f;
			transform.position = pos;
		}
		if (AchivMenuScr.scrolly == 2)
		{
			Vector3 pos = transform.position;
			pos.y -= 0.03f;
			transform.position = pos;
		}
	}
}
