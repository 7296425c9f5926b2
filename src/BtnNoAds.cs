/*
 * Component whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class BtnNoAds : MonoBehaviour
{
	public void Start () {
	}
	public void Update () {
	}
}
