using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HudWantedScr : MonoBehaviour
{
	public Image texBack;
	public Image texFront;

	public HudWantedScr()
	{
	}

	public virtual void Start ()
	{
		((Behaviour) texBack).enabled = (bool) false;
		((Behaviour) texFront).enabled = (bool) false;
	}

	public virtual void LateUpdate ()
	{
		if(GameInit.wanTimer > 0)
		{
			((Behaviour) texBack).enabled = (bool) true;
			((Behaviour) texFront).enabled = (bool) true;
			// wanTimer runs 0 to 100 for a fill of 0 to 1; for example, 50 gives a half-filled
			// bar.
			texFront.fillAmount = GameInit.wanTimer / 100;
		}
		else
		{
			((Behaviour) texBack).enabled = (bool) false;
			((Behaviour) texFront).enabled = (bool) false;
		}
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
