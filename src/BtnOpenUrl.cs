/*
 * Opens the configured url through Application.OpenURL.
 */
using UnityEngine;
[System.Serializable]
public class BtnOpenUrl : MonoBehaviour
{
	public string url = "http://";
	public void OpenLink(){	
		Application.OpenURL(""+url);
	}
}
