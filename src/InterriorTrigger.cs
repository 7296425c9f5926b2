using UnityEngine;
using System.Collections;

[System.Serializable]
public class InterriorTrigger : MonoBehaviour
{
	private bool entered;
	public GameObject interriorObj;
	public string intName;

	public InterriorTrigger()
	{
		intName = " ";
	}

	public virtual void OnTriggerEnter ( Collider otherObj  )
	{
		// entered keeps repeated enter or exit events from toggling the interior twice.
		if(otherObj.tag == "Player" && (bool) entered == (bool) false)
		{
			entered = (bool) true;
			interriorObj.SetActive((bool) true);
			// Controls are unlocked one second after entering or leaving; nothing here locks them.
			StartCoroutine_Auto(UnlockCtrls());
		}
	}

	public virtual void OnTriggerExit ( Collider otherObj  )
	{
		bool ol = (bool) true;
		if(otherObj.tag == "Player" && ((bool) entered) == ol)
		{
			entered = (bool) false;
			interriorObj.SetActive((bool) false);
			StartCoroutine_Auto(UnlockCtrls());
		}
	}

	public virtual IEnumerator UnlockCtrls ()
	{
		yield return (object) new WaitForSeconds((float) 1);
		CamSrc.lockCtrls = (bool) false;
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
