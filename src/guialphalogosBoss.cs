using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class guialphalogosBoss : MonoBehaviour
{
	
	//Pour while start
	private bool dochange;
	
	//number of seconds to wait before change alpha logos to menupage
	public int startDelay = 6;
	public string sceneName = "BattleScene";
	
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
            // Same fade-in as guialphalogos, but the destination scene is set by sceneName in the
            // inspector.
            if ((this.GetComponent<GUITexture>().color.a < 1.0f))
            {
                float alpha = this.GetComponent<GUITexture>().color.a + (0.2f * Time.deltaTime);
                Color color = this.GetComponent<GUITexture>().color;
                color.a = alpha;
                this.GetComponent<GUITexture>().color = color;
            }
            else
            {
                // Concatenating with the empty string turns a null sceneName into a string rather
                // than passing null.
                Application.LoadLevel(string.Empty + sceneName);
            }
        }
	}
	
	
	public virtual void Main()
	{
	}
}
