/*
 * Shows interriorObj when the Player-tagged object enters the trigger and hides it when that
 * object leaves.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class InterriorTrigger : MonoBehaviour
{
	/// <summary>
	/// Makes enter and exit alternate, so repeated trigger events don't toggle again.
	/// </summary>
	private bool entered;
	public GameObject interriorObj;
	public string intName;

	public InterriorTrigger()
	{
		intName = " ";
	}

	public virtual void OnTriggerEnter ( Collider otherObj  )
	{
		if(otherObj.tag == "Player" && entered == false)
		{
			entered = true;
			interriorObj.SetActive(true);
			StartCoroutine_Auto(UnlockCtrls());
		}
	}

	public virtual void OnTriggerExit ( Collider otherObj  )
	{
		if(otherObj.tag == "Player" && entered)
		{
			entered = false;
			interriorObj.SetActive(false);
			StartCoroutine_Auto(UnlockCtrls());
		}
	}

	/// <summary>
	/// Runs one second after either event; this script only clears CamSrc.lockCtrls and never sets
	/// it.
	/// </summary>
	public virtual IEnumerator UnlockCtrls ()
	{
		yield return new WaitForSeconds(1);
		CamSrc.lockCtrls = false;
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
