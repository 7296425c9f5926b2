/*
 * Cycles the renderer's main texture through tex1, tex2, tex3 and tex3 again, so tex3 stays on
 * screen twice as long as the others.
 */
using UnityEngine;
using System;

[Serializable]
public class SeasideAnim : MonoBehaviour
{ public Texture2D tex1;
public Texture2D tex2;
public Texture2D tex3;
private int frame= 1;
private float steptm;
public virtual void Update()
{
// steptm gains 5 per second, so the frame advances about every 0.2 s.
steptm += 1*Time.deltaTime*5;
if (!(steptm<=1))
{
steptm = 0;
frame++;
}
if (frame>4)
frame= 1;
if (frame==1)
GetComponent<Renderer>().material.mainTexture = tex1;
else if (frame==2)
GetComponent<Renderer>().material.mainTexture = tex2;
else if (frame==3)
GetComponent<Renderer>().material.mainTexture = tex3;
else if (frame==4)
GetComponent<Renderer>().material.mainTexture = tex3;
}
}
