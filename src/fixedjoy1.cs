/*
 * On start, places this GUITexture at z 100 and sizes its inset by screen width.
 */
using System;
using UnityEngine;

[Serializable]
public class fixedjoy1 : MonoBehaviour
{

	// Use this for initialization
	public virtual void Start()
	{
        // Screens under 500 px wide get a 60×60 box at (30,30). Wider screens get twice that size
        // and offset.
        if ((Screen.width < 500))
        {
            this.transform.position = new Vector3(0f, 0f, 100f);
            this.GetComponent<GUITexture>().pixelInset = new Rect(30f, 30f, 60f, 60f);
        }
        else
        {
            this.transform.position = new Vector3(0f, 0f, 100f);
            this.GetComponent<GUITexture>().pixelInset = new Rect(60f, 60f, 120f, 120f);
        }
	}
	
	public virtual void Main()
	{
	}
}
