/*
 * Turns this object's local angles by touch drags on the right two thirds of the screen while the
 * player is on foot, setting CamSrc.locktimer to 6 on each drag.
 */
using UnityEngine;
using System;

[Serializable]
public class TouchCameraRot : MonoBehaviour
{
public float sensitivityX;
public float sensitivityY;
public bool invertX;
public bool invertY;
public TouchCameraRot()
{
this.sensitivityX = 5f;
this.sensitivityY = 5f;
}
public virtual void Update()
{
if (Input.touches.Length > 0 & CamSrc.PlinCar == false)
{
for (int i = 0; i < Input.touchCount; i++)
{
if (Input.GetTouch(i).phase == TouchPhase.Moved)
{
if (!(Input.GetTouch(i).position.x <= Screen.width/3))
{
Vector2 delta= Input.touches[i].deltaPosition;
// With delta.x 10, sensitivity 5 and a 0.02 s frame, rotY is 1, flipped to -1 unless invertX;
// vertical drags set pitch the same way.
float rotY= delta.x*this.sensitivityX*Time.deltaTime;
rotY= (!this.invertX ?rotY* -1 :rotY);
float rotX= delta.y*this.sensitivityY*Time.deltaTime;
rotX= (!this.invertY ?rotX* -1 :rotX);
CamSrc.locktimer=6;
transform.localEulerAngles= transform.localEulerAngles + new Vector3(rotX, rotY, 0f);
}
}
}
}
}
}
