/*
 * Spins the object each LateUpdate about its local Y and Z axes at speedY and speedZ degrees per
 * second, 5 by default.
 */
using UnityEngine;
using System;

[Serializable]
public class SimpleRotate : MonoBehaviour
{
public float speedY;
public float speedZ;
public virtual void LateUpdate()
{
transform.Rotate(0f, this.speedY * Time.deltaTime, this.speedZ * Time.deltaTime);
}
public SimpleRotate()
{
this.speedY = 5f;
this.speedZ = 5f;
}
}
