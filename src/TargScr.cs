/*
 * Keeps a target marker facing the camera and growing with distance, and removes it, clearing
 * AnimationController.mytarget, at 31 units or when the player is in a car.
 */
using UnityEngine;
using System;

[Serializable]
public class TargScr : MonoBehaviour
{
public virtual void Update()
{
transform.LookAt (transform.position + Camera.main.transform.rotation * Vector3.back, Camera.main.transform.rotation * Vector3.up);
float distance=Vector3.Distance(Camera.main.transform.position, transform.position);
if(!(distance >= 31.0))
transform.localScale= new Vector3(distance/6,distance/6,distance/6);
else
{
AnimationController.mytarget= null;
Destroy (gameObject);
}
if (CamSrc.PlinCar){
AnimationController.mytarget= null;
Destroy (gameObject);
}
}
}
