/*
 * On Start, picks one of three textures at random for this object's renderer material, then
 * removes this component so the choice is made only once.
 */
using UnityEngine;

[System.Serializable]
public class HorseColor : MonoBehaviour
{
	public Texture2D texa;
	public Texture2D texb;
	public Texture2D texc;
	private int seltex;

	public HorseColor()
	{
		seltex = 1;
	}

	public virtual void Start ()
	{
		// Integer Random.Range excludes its upper bound, so seltex is 1, 2 or 3.
		seltex = Random.Range(1, 4);
		if(seltex == 1)
		{
			GetComponent<Renderer>().material.mainTexture = texa;
		}
		if(seltex == 2)
		{
			GetComponent<Renderer>().material.mainTexture = texb;
		}
		if(seltex == 3)
		{
			GetComponent<Renderer>().material.mainTexture = texc;
		}
		Destroy(this);
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
