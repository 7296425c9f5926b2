/*
 * Each frame turns this object to face the main camera, matching its up.
 */
using UnityEngine;

[System.Serializable]
public class TreeScr : MonoBehaviour {

void Update () {

	transform.LookAt(transform.position + Camera.main.transform.rotation * Vector3.back,
	Camera.main.transform.rotation * Vector3.up);
}
}
