/*
 * Runs a wardrobe screen that dresses the player by swapping textures on shared hat, top and pants
 * materials and storing the choices in SaveLoadScript. Start restores the saved indices. OnEnable
 * locks controls, turns the camera base and player to fixed yaw angles and switches to the
 * alternate camera; CloseMe undoes the lock and camera switch, then hides this object. The Change
 * methods cycle one piece each, while ChangeOutfit cycles whole sets and skips any set whose
 * unlock flag is not 1.
 */
using UnityEngine;

[System.Serializable]
public class ClothesBtn : MonoBehaviour
{
	public Material hatsMat ;

	public Texture2D[] hatsTextures ;

	public Material topsMat;

	public Texture2D[] topsTextures ;

	public Material pantsMat ;

	public Texture2D[] pantsTextures ;

	public Texture2D[] sphatsTextures ;
	
	public Texture2D[] sptopsTextures ;
	
	public Texture2D[] sppantsTextures ;
	
	public GameObject cameraBase ;
	
	public GameObject cameraMain ;
	
	public GameObject cameraAlt ;
	
	public GameObject player ;
	
	private int hats ;
	
	private int tops ;
	
	private int pants ;

	private int outfit = 0 ;

	public virtual void Start ()
	{
		hats = SaveLoadScript.plhat;
		tops = SaveLoadScript.pltops;
		pants = SaveLoadScript.plpants;
		// Saved indices are used directly as array indices, so each must be below its array's
		// length.
		hatsMat.mainTexture = hatsTextures [SaveLoadScript.plhat];
		topsMat.mainTexture = topsTextures [SaveLoadScript.pltops];
		pantsMat.mainTexture = pantsTextures [SaveLoadScript.plpants];
	}
	
	public  virtual void OnEnable ()
	{
		// Locking controls keeps the character from moving while the wardrobe camera is shown.
		CamSrc.lockCtrls = true;
		int rotY = 200;
		var target = cameraBase.transform.rotation;
		var rot = target.eulerAngles;
		rot.y = rotY;
		target.eulerAngles = rot;
		cameraBase.transform.rotation = target;
		rotY = 40;
		target = player.transform.rotation;
		rot = target.eulerAngles;
		rot.y = rotY;
		target.eulerAngles = rot;
		player.transform.rotation = target;
		cameraMain.SetActive (false);
		cameraAlt.SetActive (true);
	}
	
	public virtual void CloseMe ()
	{
		CamSrc.lockCtrls = false;
		cameraMain.SetActive (true);
		cameraAlt.SetActive (false);
		this.gameObject.SetActive (false);
	}
	
	public virtual void ChangeHat ()
	{
		// Cycles with wraparound: with 4 textures, index 3 returns to 0.
		if (hats < (hatsTextures.Length -1))
		{
				hats++;
		} else
		{
				hats = 0;
		}
		hatsMat.mainTexture = hatsTextures [hats];
		GetComponent<AudioSource>().Play();
		SaveLoadScript.plhat = hats;
	}
	
	public virtual void ChangeTops ()
	{
		if (tops < (topsTextures.Length - 1))
		{
				tops++;
		} else
		{
				tops = 0;
		}
		topsMat.mainTexture = topsTextures [tops];
		GetComponent<AudioSource>().Play();
		SaveLoadScript.pltops = tops;
	}
	
	public virtual void ChangePants ()
	{
		if (pants < (pantsTextures.Length - 1))
		{
				pants++;
		} else
		{
				pants = 0;
		}
		pantsMat.mainTexture = pantsTextures [pants];
		GetComponent<AudioSource>().Play();
		SaveLoadScript.plpants = pants;
	}

	/// <summary>
	/// outfit runs 0 to 3 and wraps after 3. Set 0 uses the default textures; sets 1 to 3 use the
	/// special textures and are gated by outfita, outfitb and outfitc.
	/// </summary>
	public  virtual void ChangeOutfit ()
	{
		if (outfit < 3) 
		{
			outfit++;
		} else 
		{ 
			outfit = 0;
		}
		if (outfit == 0) 
		{
			hats = 0;
			tops = 0;
			pants = 0;
			topsMat.mainTexture = topsTextures [0];
			pantsMat.mainTexture = pantsTextures [0];
			hatsMat.mainTexture = hatsTextures [0];
			SaveLoadScript.pltops = tops;
			SaveLoadScript.plpants = pants;
			SaveLoadScript.plhat = hats;
		}
		// A locked outfit falls through to the next check in order, so one press skips every
		// locked set; if 3 is locked too it wraps to the default set 0.
		if (outfit == 1)
		{
			if (SaveLoadScript.outfita == 1)
			{
				hats = 0;
				tops = 0;
				pants = 0;
				// Special sets store 0 for every saved index, so the saved data and Start show the
				// default pieces rather than the special textures.
				topsMat.mainTexture = sptopsTextures [0];
				pantsMat.mainTexture = sppantsTextures [0];
				hatsMat.mainTexture = sphatsTextures [0];
				SaveLoadScript.pltops = tops;
				SaveLoadScript.plpants = pants;
				SaveLoadScript.plhat = hats;
			} else
			{
				outfit = 2;
			}
		}
		if (outfit == 2)
		{
			if (SaveLoadScript.outfitb == 1)
			{
				hats = 0;
				tops = 0;
				pants = 0;
				topsMat.mainTexture = sptopsTextures [1];
				pantsMat.mainTexture = sppantsTextures [1];
				hatsMat.mainTexture = sphatsTextures [1];
				SaveLoadScript.pltops = tops;
				SaveLoadScript.plpants = pants;
				SaveLoadScript.plhat = hats;
			} else
			{
				outfit = 3;
			}
		}
		if (outfit == 3)
		{
			if (SaveLoadScript.outfitc == 1)
			{
				hats = 0;
				tops = 0;
				pants = 0;
				topsMat.mainTexture = sptopsTextures [2];
				pantsMat.mainTexture = sppantsTextures [2];
				hatsMat.mainTexture = sphatsTextures [2];
				SaveLoadScript.pltops = tops;
				SaveLoadScript.plpants = pants;
				SaveLoadScript.plhat = hats;
			} else
			{
				outfit = 0;
				hats = 0;
				tops = 0;
				pants = 0;
				topsMat.mainTexture = topsTextures [0];
				pantsMat.mainTexture = pantsTextures [0];
				hatsMat.mainTexture = hatsTextures [0];
				SaveLoadScript.pltops = tops;
				SaveLoadScript.plpants = pants;
				SaveLoadScript.plhat = hats;
			}
		}
		GetComponent<AudioSource>().Play();
	}

	public virtual void Main ()
	{
	}
}
