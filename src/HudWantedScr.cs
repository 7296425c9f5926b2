/*
 * Shows the wanted meter's two images only while GameInit.wanTimer is above zero, setting the
 * front image's fill to that timer divided by 100 each LateUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HudWantedScr : MonoBehaviour
{
	public Image texBack;
	public Image texFront;

	public virtual void Start ()
	{
		texBack.enabled = false;
		texFront.enabled = false;
	}

	public virtual void LateUpdate ()
	{
		if(GameInit.wanTimer > 0)
		{
			texBack.enabled = true;
			texFront.enabled = true;
			texFront.fillAmount = GameInit.wanTimer / 100;
		}
		else
		{
			texBack.enabled = false;
			texFront.enabled = false;
		}
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
