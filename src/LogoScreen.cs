/*
 * Shows the logo for three seconds, then fades its alpha at one unit per second and loads the next
 * scene in build order once alpha reaches zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LogoScreen: MonoBehaviour {
	private bool dochange;
	
	public Image Logo;
	

	IEnumerator Start () {
        yield return new WaitForSeconds(3);
		dochange=true;
	}	
	
	void Update () {
		if (dochange)
		{
			if (Logo.color.a>0)
			{
				float t=Logo.color.a-(1*Time.deltaTime);
				Color tComposite=Logo.color;
				tComposite.a=t;
				Logo.color=tComposite;
			}
			else
			{
				Application.LoadLevel(Application.loadedLevel+1);
			}
		}
	}	
}
