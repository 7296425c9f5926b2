/*
 * Fades every child renderer by changing the alpha of its "_TintColor" on a repeating invoke,
 * upward for FadeIn and downward for FadeOut, over about four seconds.
 */
using UnityEngine;

[System.Serializable]
public class FadeInFadeOut : MonoBehaviour
{
	private Material[] childMaterials;
	private float currentAlpha = 1.0f;
	private int fading = 1;
	private float timeStep = 0.05f;
	private float blendTime = 4.0f;
	private float blend;
	private string colorName = "_TintColor";
	public void Start()
	{
		var renderers = GetComponentsInChildren<Renderer>();
		childMaterials = new Material[renderers.Length];
		{
			int index = -1;
			foreach(var renderer in renderers)
			{
				++index;
				// renderer.material gives each renderer its own material instance, so the shared
				// asset is not changed.
				childMaterials[index] = renderer.material;
			}
		}
	}
	public void FadeIn()
	{
		// Cancelling first stops any fade already running, so the new fade starts from the current
		// alpha and goes the new way.
		CancelInvoke();
		fading = 1;
		blend = 0;
		InvokeRepeating("CustomUpdate" , 0 , timeStep);
	}
	public void FadeOut()
	{
		CancelInvoke();
		fading = -1;
		blend = 0;
		InvokeRepeating("CustomUpdate" , 0 , timeStep);
	}
	public void CustomUpdate()
	{
		blend += timeStep;
		if(fading > 0)
		{
			// Each tick moves alpha by 0.05 / 4 = 0.0125, so going from 0 to 1 takes 80 ticks; the
			// invoke stops once blend reaches 4.
			currentAlpha += timeStep / blendTime;
		}
		else
		{
			currentAlpha -= timeStep / blendTime;
		}
		currentAlpha = Mathf.Clamp(currentAlpha , 0.0f , 1.0f);
		foreach(var material in childMaterials)
		{
			var c = material.GetColor(colorName);
			c.a = currentAlpha;
			material.SetColor(colorName , c);
		}
		if(!(blend < blendTime))
		{
			CancelInvoke();
		}
	}
}
