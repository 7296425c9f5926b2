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
		// The int overload of Random.Range excludes the upper bound, so seltex is 1, 2 or 3 and
		// exactly one branch runs.
		seltex = (int) Random.Range((int) 1, (int) 4);
		if(seltex == 1)
		{
			((Component)this).GetComponent<Renderer>().material.mainTexture = (Texture) texa;
		}
		if(seltex == 2)
		{
			((Component)this).GetComponent<Renderer>().material.mainTexture = (Texture) texb;
		}
		if(seltex == 3)
		{
			((Component)this).GetComponent<Renderer>().material.mainTexture = (Texture) texc;
		}
		// Only this component is destroyed, not the horse; the chosen texture stays on the
		// material.
		Destroy((Object)this);
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
