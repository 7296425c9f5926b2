/*
 * Shows GameInit.MsgTxtB while GameInit.ShowMsgB is set, and clears that flag after 7 s so the
 * next Update hides the box.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class ShowMessage : MonoBehaviour
{
private bool autohide;
public virtual void Update()
{
if (GameInit.ShowMsgB)
{
// autohide lets only one hide timer run per showing; the text is copied once here, so changes to
// MsgTxtB during a showing are not drawn.
if (!autohide)
{
autohide = true;
StartCoroutine(doHide());
GetComponent<GUITexture>().enabled = true;
transform.Find("DrawTxt").GetComponent<GUIText>().enabled = true;
transform.Find("DrawTxt").GetComponent<GUIText>().text = string.Empty + GameInit.MsgTxtB;
}
}
else
{
transform.Find("DrawTxt").GetComponent<GUIText>().text = string.Empty;
GetComponent<GUITexture>().enabled = false;
transform.Find("DrawTxt").GetComponent<GUIText>().enabled = false;
}
}
public virtual IEnumerator doHide()
{
yield return new WaitForSeconds(7);
GameInit.ShowMsgB = false;
autohide = false;
}
}
