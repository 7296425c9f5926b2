/*
 * Holds the scroll value shared by the achievement menu scripts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AchivMenuScr : MonoBehaviour
{
    [NonSerialized]
    public static int scrolly;

	public void Update ()
	{
	}
}
