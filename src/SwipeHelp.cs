/*
 * Slides the guiswipe hint up or down and removes it after 2 s, or sooner once
 * BattleControl.moveNum passes the hint's limit.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class SwipeHelp : MonoBehaviour
{
public bool moveup;
private bool animstart;
public GameObject guiswipe;
public virtual IEnumerator Start()
{
Destroy(gameObject,2);
yield return new WaitForSeconds(0.1f);
// The slide begins 0.1 s after start.
animstart= true;
}
public virtual void LateUpdate()
{
if (animstart)
{
Rect pixelInset;
if (moveup)
{
// The inset moves 800 pixels per second until y reaches -40 going up or -380 going down; the last
// frame's step can pass those limits.
if (!(guiswipe.GetComponent<GUITexture>().pixelInset.y >= -40.0))
{
float newY= guiswipe.GetComponent<GUITexture>().pixelInset.y + 800f * Time.deltaTime;
pixelInset= guiswipe.GetComponent<GUITexture>().pixelInset;
pixelInset.y= newY;
guiswipe.GetComponent<GUITexture>().pixelInset= pixelInset;
}
}
else
{
if (!(guiswipe.GetComponent<GUITexture>().pixelInset.y <= -380.0))
{
float newY= guiswipe.GetComponent<GUITexture>().pixelInset.y - 800f * Time.deltaTime;
pixelInset= guiswipe.GetComponent<GUITexture>().pixelInset;
pixelInset.y= newY;
guiswipe.GetComponent<GUITexture>().pixelInset= pixelInset;
}
}
// A down hint goes once moveNum exceeds 1, an up hint once it exceeds 2.
if (BattleControl.moveNum > 1 && !moveup)
Destroy(gameObject);
if (BattleControl.moveNum > 2 && moveup)
Destroy(gameObject);
}
}
}
