/*
 * Gives the attached Rigidbody one spin about its local left axis when the object starts.
 */
using UnityEngine;

[System.Serializable]
public class DropDeadBody : MonoBehaviour
{
	public void Start()
	{
		GetComponent<Rigidbody>().AddRelativeTorque(Vector3.left * 100);
	}
}
