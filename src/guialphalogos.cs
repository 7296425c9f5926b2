using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class guialphalogos : MonoBehaviour
{
	
	//Pour while start
	private bool dochange;
	
	//number of seconds to wait before change alpha logos to menupage
	public int startDelay = 6;
	
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(startDelay);
		//then we change the scene
		dochange = true;
	}
	
	public virtual void Update()
	{
		//pour all each frame 
		//dochange using fade out alpha
        if ((dochange == true))
        {
            // This fades in rather than out: alpha rises until it reaches 1, then the next scene
            // loads.
            if ((this.GetComponent<GUITexture>().color.a < 1.0f))
            {
                // At 0.2 per second a fully transparent image takes five seconds to become opaque,
                // after the six-second delay.
                float alpha = this.GetComponent<GUITexture>().color.a + (0.2f * Time.deltaTime);
                Color color = this.GetComponent<GUITexture>().color;
                color.a = alpha;
                this.GetComponent<GUITexture>().color = color;
            }
            else
            {
                // LoadLevel is called every frame once alpha reaches 1, until the scene actually
                // switches.
                Application.LoadLevel("LoadingScene");
            }
        }
	}
	
	
	public virtual void Main()
	{
	}
}
