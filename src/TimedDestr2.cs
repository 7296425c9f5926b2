/*
 * Destroys this object DstrTime seconds after it starts, 1 s by default.
 */
using UnityEngine;
using System;

[Serializable]
public class TimedDestr2 : MonoBehaviour
{
public float DstrTime;
public virtual void Start()
{
UnityEngine.Object.Destroy(gameObject, DstrTime);
}
public TimedDestr2()
{
this.DstrTime = 1f;
}
}
