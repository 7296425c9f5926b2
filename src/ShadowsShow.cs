/*
 * Sets hard shadows on this light when SaveLoadScript.shadows is 1, then removes the component.
 */
using UnityEngine;
using System;

[Serializable]
public class ShadowsShow : MonoBehaviour
{
public virtual void Start()
{
if (1==SaveLoadScript.shadows)
GetComponent<Light>().shadows = LightShadows.Hard;
Destroy(this);
}
}
