using UnityEngine;

[System.Serializable]
public class InCarShowGui : MonoBehaviour
{
	public GameObject guiB;

	public InCarShowGui()
	{
	}

	public virtual void Update ()
	{
		// The riding GUI is shown only while the player is on a horse.
		if((bool) CamSrc.PlinCar == (bool) false)
		{
			guiB.SetActive((bool) false);
		}
		else
		{
			guiB.SetActive((bool) true);
		}
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
