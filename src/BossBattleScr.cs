/*
 * Dresses the duel opponent for the current mission and removes it when the duel is won. Start
 * assigns hat, top and pants textures from the inspector arrays to three materials, chosen by
 * SaveLoadScript.actmission. Update watches BattleControl.moveNum: above 5 it arms the model, and
 * at exactly 5 it replaces it with blood and a corpse.
 */
using UnityEngine;

[System.Serializable]
public class BossBattleScr : MonoBehaviour
{
	public GameObject DeadMan;
	public GameObject BloodPref;
	public Material hatsMat;
	public Texture2D[] hatsTextures;
	public Material topsMat;
	public Texture2D[] topsTextures;
	public Material pantsMat;
	public Texture2D[] pantsTextures;
	public GameObject gunBelt;
	public GameObject gunHand;
	
	public virtual void Start()
	{
		// Missions outside 1 to 10 leave the materials unchanged. The highest indices used need at
		// least 4 hat, 7 top and 3 pants textures. The textures are set on the Material objects,
		// so every renderer using those materials changes too.
		var mission = SaveLoadScript.actmission;
		if (mission == 1)
		{
			hatsMat.mainTexture = hatsTextures[0];
			topsMat.mainTexture = topsTextures[0];
			pantsMat.mainTexture = pantsTextures[0];
		}
		else if (mission == 2)
		{
			hatsMat.mainTexture = hatsTextures[1];
			topsMat.mainTexture = topsTextures[1];
			pantsMat.mainTexture = pantsTextures[2];
		}
		else if (mission == 3)
		{
			hatsMat.mainTexture = hatsTextures[0];
			topsMat.mainTexture = topsTextures[0];
			pantsMat.mainTexture = pantsTextures[0];
		}
		else if (mission == 4)
		{
			hatsMat.mainTexture = hatsTextures[1];
			topsMat.mainTexture = topsTextures[1];
			pantsMat.mainTexture = pantsTextures[2];
		}
		else if (mission == 5)
		{
			hatsMat.mainTexture = hatsTextures[0];
			topsMat.mainTexture = topsTextures[2];
			pantsMat.mainTexture = pantsTextures[1];
		}
		else if (mission == 6)
		{
			hatsMat.mainTexture = hatsTextures[1];
			topsMat.mainTexture = topsTextures[3];
			pantsMat.mainTexture = pantsTextures[0];
		}
		else if (mission == 7)
		{
			hatsMat.mainTexture = hatsTextures[3];
			topsMat.mainTexture = topsTextures[1];
			pantsMat.mainTexture = pantsTextures[0];
		}
		else if (mission == 8)
		{
			hatsMat.mainTexture = hatsTextures[3];
			topsMat.mainTexture = topsTextures[4];
			pantsMat.mainTexture = pantsTextures[1];
		}
		else if (mission == 9)
		{
			hatsMat.mainTexture = hatsTextures[1];
			topsMat.mainTexture = topsTextures[5];
			pantsMat.mainTexture = pantsTextures[1];
		}
		else if (mission == 10)
		{
			hatsMat.mainTexture = hatsTextures[0];
			topsMat.mainTexture = topsTextures[6];
			pantsMat.mainTexture = pantsTextures[0];
		}
	}
	
	public virtual void Update()
	{
		// Any state above 5 is a loss or a handled loss, and the belt gun is swapped for the drawn
		// one on every frame while it holds.
		if (BattleControl.moveNum > 5)
		{
			gunBelt.gameObject.SetActive(false);
			gunHand.gameObject.SetActive(true);
		}
		if (BattleControl.moveNum == 5)
		{
			// Destroying the object in the same frame keeps the blood and corpse from spawning
			// again, even though moveNum stays 5.
			Object.Instantiate(BloodPref, transform.position, Quaternion.identity);
			Object.Instantiate(DeadMan, transform.position, transform.rotation);
			Object.Destroy(this.gameObject);
		}
	}
}
