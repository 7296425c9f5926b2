/*
 * Writes GameInit.Money followed by a dollar sign into myText each frame, after Update has run.
 */
using UnityEngine;

[System.Serializable]
public class  DrawMoneyScr : MonoBehaviour
{
	public UnityEngine.UI.Text myText ;

	public virtual void LateUpdate ()
	{
		myText.text = GameInit.Money + "$";
	}
	
	public virtual void Main ()
	{
	}
}
