/*
 * Gives a car a random texture once at start, applying the same texture to the body and CarTrunk,
 * then removes this component.
 */
using UnityEngine;

[System.Serializable]
public class  CarColourScr : MonoBehaviour
{
 	public Texture2D texa ;

	public Texture2D texb ;

	private int seltex = 1;

	public GameObject CarTrunk ;

	public virtual void Start ()
	{
		// The value falls in 0 to 2, and 0 keeps the existing texture, so about a third of cars
		// stay unchanged.
		seltex = Random.Range (0, 3);
		if (seltex == 1)
		{
			(GetComponent<Renderer> () as Renderer).material.mainTexture = texa;
			CarTrunk.GetComponent<Renderer> ().material.mainTexture = texa;
		}
		if (seltex == 2) 
		{
			(GetComponent<Renderer> () as Renderer).material.mainTexture = texb;
			CarTrunk.GetComponent<Renderer> ().material.mainTexture = texb;
		}
		Object.Destroy (this);
	}
	
	
	public virtual void Main ()
	{
	}
}
