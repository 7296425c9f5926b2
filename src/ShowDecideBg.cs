/*
 * Each LateUpdate mirrors GameInit.ShowMsg onto this background texture and its two child texts,
 * DrawTxt and DrawTxtShd, which both receive GameInit.MsgTxt.
 */
using UnityEngine;
using System;

[Serializable]
public class ShowDecideBg : MonoBehaviour
{
public virtual void LateUpdate()
{
if (GameInit.ShowMsg)
{
GetComponent<GUITexture>().enabled = true;
// The children are found by name every frame, so both must exist under this object.
transform.Find("DrawTxt").GetComponent<GUIText>().enabled = true;
transform.Find("DrawTxt").GetComponent<GUIText>().text = string.Empty + GameInit.MsgTxt;
transform.Find("DrawTxtShd").GetComponent<GUIText>().enabled = true;
transform.Find("DrawTxtShd").GetComponent<GUIText>().text = string.Empty + GameInit.MsgTxt;
}
else
{
transform.Find("DrawTxt").GetComponent<GUIText>().text = string.Empty;
transform.Find("DrawTxtShd").GetComponent<GUIText>().text = string.Empty;
GetComponent<GUITexture>().enabled = false;
transform.Find("DrawTxt").GetComponent<GUIText>().enabled = false;
transform.Find("DrawTxtShd").GetComponent<GUIText>().enabled = false;
}
}
}
