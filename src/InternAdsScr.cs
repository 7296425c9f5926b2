/*
 * Shows a random banner sprite and opens the link that matches it. It removes itself when the
 * saved no-ads value is 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class InternAdsScr : MonoBehaviour
{
    public Sprite[] adBanners;
    public string[] url;
    public Image myImage;
    private int adID;

	public InternAdsScr ()
	{
		url = new string[] {"http://"};
	}

	public void Start ()
	{
		// adID indexes both adBanners and url, so the same position in each array must belong to
		// the same banner.
		adID = UnityEngine.Random.Range(0, 3);
		if (SaveLoadScript.noads == 1)
		{
			Destroy(gameObject);
		}
		myImage.sprite = adBanners[adID];
	}

	public void OpenLink ()
	{
		Application.OpenURL("" + url[adID]);
	}
}
