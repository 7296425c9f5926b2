/*
 * Serializable plain data that pairs a label string with a scene name string.
 */
using UnityEngine;
using System;

[Serializable]
public class ControllerScene
{
	public string label;
	
	public string controlScene;
}
