/*
 * Each frame shows guiB only while CamSrc.PlinCar is true, and hides it otherwise.
 */
using UnityEngine;

[System.Serializable]
public class InCarShowGui : MonoBehaviour
{
	public GameObject guiB;

	public virtual void Update ()
	{
		if(CamSrc.PlinCar == false)
		{
			guiB.SetActive(false);
		}
		else
		{
			guiB.SetActive(true);
		}
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
