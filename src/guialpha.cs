/*
 * Waits startDelay seconds, then fades this GUITexture's alpha down by fadespeed per second each
 * frame. Once alpha reaches zero or below, the whole GameObject is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class guialpha : MonoBehaviour
{
	
	//Pour while start
	private bool dochange;
	
	public float fadespeed = 2f;
	public float startDelay = 1f;
	
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(startDelay);
		// Until this flag is set, Update does nothing, so the texture stays fully visible during
		// the delay.
		dochange = true;
	}
	
	//is called once per frame
	public virtual void Update()
	{
		//pour all each frame 
		//dochange using fade out alpha
        if ((dochange == true))
        {
            if ((this.GetComponent<GUITexture>().color.a > 0.0f))
            {
                // Starting from alpha 1 with fadespeed 2, the fade takes about half a second.
                float alpha = this.GetComponent<GUITexture>().color.a - (fadespeed * Time.deltaTime);
                Color color = this.GetComponent<GUITexture>().color;
                color.a = alpha;
                this.GetComponent<GUITexture>().color = color;
            }
            else
            {
                // Alpha has reached zero or below here; destroying the GameObject ends the fade.
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
	}
	
	public virtual void Main()
	{
	}
}
