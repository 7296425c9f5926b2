/*
 * Hides the renderer at start, shows it again shortly after, and destroys the object after
 * DstrTime seconds.
 */
using UnityEngine;
using System;

[Serializable]
public class TimedDestroy : MonoBehaviour
{
public float DstrTime;
private float show;
public TimedDestroy()
{
this.DstrTime = 1f;
}
public virtual void Start()
{
this.GetComponent<Renderer>().enabled = false;
UnityEngine.Object.Destroy(gameObject, this.DstrTime);
}
public virtual void Update()
{
// show gains 0.5 per second, so it passes 0.1 after about 0.2 s.
this.show += 0.5f * Time.deltaTime;
if (!(this.show <= 0.1f))
this.GetComponent<Renderer>().enabled = true;
}
}
