/*
 * Turns the object at 90 degrees per second about its vertical axis during the last second of each
 * 4-second cycle, giving roughly a quarter turn every 4 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class GuardScript : MonoBehaviour
{
    private float tCycle;

    public virtual void Update()
    {
        var time = Time.time;
        if (time > tCycle)
        {
            tCycle = time + 4f;
        }
        if ((tCycle - time) <= 1f)
        {
            transform.Rotate(0f, -90f*Time.deltaTime, 0f);
        }
    }

    public virtual void Main()
    {
    }
}
