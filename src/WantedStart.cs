/*
 * Runs a chain of ten bounty missions from one trigger object, keeping the mission index in the
 * shared static SaveLoadScript.actmission and using flags in GameInit for coordination. Start and
 * doRefresh set this object's reward, target name, position, facing and map blip for the current
 * mission; doRefresh first pays out and advances the index when SaveLoadScript.battleWon is set.
 * When the player walks in on foot and no other mission, race, message or wanted level is active,
 * OnTriggerEnter pauses the game and shows an accept prompt. checkyesno then reads
 * GameInit.decide, and on acceptance it stores a return position and calls SpawnBoss.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class WantedStart : MonoBehaviour
{
    /// <summary>
    /// Mirrors SaveLoadScript.actmission (1 to 10 once doRefresh has run). SpawnBoss uses it to
    /// pick the boss, and the prompt text shows it.
    /// </summary>
    private int WantedNum = 1;
    /// <summary>
    /// Dollar amount shown in the prompt; it is copied into tmpreward after each table lookup.
    /// </summary>
    private int Reward;
    /// <summary>
    /// Static, so one value is shared by every instance and outlives this object; doRefresh adds it
    /// to GameInit.Money when a battle has been won.
    /// </summary>
    [System.NonSerialized]
    public static int tmpreward = 0;

    /// <summary>
    /// Copy of the amount just paid, set right before RewardPref is spawned; nothing in this class
    /// reads it.
    /// </summary>
    [System.NonSerialized]
    public static int tmprewardc = 0;
    /// <summary>
    /// Blocks a second prompt until OnTriggerExit sees the player leave.
    /// </summary>
    private bool entered = false;
    public Texture2D TexA;
    public Texture2D TexB;
    public Texture2D TexC;
    /// <summary>
    /// Map marker; doRefresh copies this object's x and z onto it.
    /// </summary>
    public GameObject BlipObj;
    /// <summary>
    /// Spawned once for each reward paid out.
    /// </summary>
    public GameObject RewardPref;
    /// <summary>
    /// Boss prefabs as SpawnBoss uses them: BossA for missions 1 and 3, BossB for 2 and 4, then
    /// BossC to BossH for missions 5 to 10.
    /// </summary>
    public GameObject BossA;

    public GameObject BossB;

    public GameObject BossC;

    public GameObject BossD;
    public GameObject BossE;
    public GameObject BossF;
    public GameObject BossG;
    public GameObject BossH;
    /// <summary>
    /// Holds a single space until doRefresh finds actmission between 1 and 11.
    /// </summary>
    private string bossName = " ";
    /// <summary>
    /// Needs at least ten entries, because SpawnBoss indexes 0 to 9 directly; mission n uses index
    /// n-1.
    /// </summary>
    public GameObject[] BossLocations;
    /// <summary>
    /// Set on trigger entry; checkyesno reads its position for the saved return point.
    /// </summary>
    private GameObject player;

    public virtual void Start()
    {
        WantedNum = SaveLoadScript.actmission;
        // Missions 1–3 face yaw 90, 4–6 face 260 and 7–10 face 157. doRefresh at the end of Start
        // sets the same reward and yaw again, together with the position, so its table is the one
        // that takes effect.
        if (WantedNum == 1)
        {
            Reward = 300;
            // Only the y Euler angle is replaced; the x and z of the current rotation are kept.
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 90;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (WantedNum == 2)
        {
            Reward = 500;
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 90;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (WantedNum == 3)
        {
            Reward = 700;
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 90;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (WantedNum == 4)
        {
            Reward = 800;
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 260;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (WantedNum == 5)
        {
            Reward = 900;
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 260;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (WantedNum == 6)
        {
            Reward = 1000;
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 260;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (WantedNum == 7)
        {
            Reward = 1200;
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 157;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (WantedNum == 8)
        {
            Reward = 1500;
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 157;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (WantedNum == 9)
        {
            Reward = 2000;
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 157;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (WantedNum == 10)
        {
            Reward = 3000;
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 157;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        // Published before doRefresh so a pending win pays the right amount. Example: on return
        // from winning mission 2, Reward and tmpreward become 500, doRefresh adds 500 to Money,
        // advances to 3 and resets tmpreward to 700.
        tmpreward = Reward;
        doRefresh();
    }

    public virtual void OnTriggerEnter(Collider otherObj)
    {
        // The prompt needs all of these: CamSrc.PlinCar false, not already entered, no mission or
        // race running, wanted level 0, no message showing and no pending decision.
        if (otherObj.tag == "Player" && !CamSrc.PlinCar && !entered && !GameInit.MissionStarted && !GameInit.RaceStarted && GameInit.Wanted == 0 && !GameInit.ShowMsg && GameInit.decide == 0)
        {
            player = otherObj.gameObject;
            entered = true;
            // Disabling the collider stops further trigger events until cansaveDelay turns it back
            // on.
            GetComponent<Collider>().enabled = false;
            // Both coroutines are started before the time scale drops to zero.
            StartCoroutine(cansaveDelay());
            StartCoroutine(checkyesno());
            Time.timeScale = 0;
            GameInit.ShowMsg = true;
            // For mission 4 this reads "WANTED 4", then the target name, then "Reward: $800" and
            // the question.
            GameInit.MsgTxt = "WANTED " + WantedNum + "\n" + bossName + "\n \n Reward: $" + Reward + "\n \n Accept this bounty?";
        }
        // This notice does not set entered, so it is shown again on every entry while the wanted
        // level is above 0.
        if (otherObj.tag == "Player" && !CamSrc.PlinCar && !entered && !GameInit.MissionStarted && GameInit.Wanted > 0)
        {
            GameInit.MsgTxtB = "Lose your Wanted level\nto interact";
            GameInit.ShowMsgB = true;
        }
    }

    public virtual IEnumerator cansaveDelay()
    {
        // WaitForSeconds counts scaled time, so while Time.timeScale stays 0 this delay does not
        // elapse.
        yield return new WaitForSeconds(3);
        GetComponent<Collider>().enabled = true;
    }

    public virtual IEnumerator checkyesno()
    {
        // Also counts scaled time, so decide is read only once other code has restored
        // Time.timeScale.
        yield return new WaitForSeconds(0.2f);
        // A decide of 1 means accept and 2 means decline; both are reset to 0, and any other value
        // is left untouched.
        if (GameInit.decide == 1)
        {
            GameInit.MissionStarted = true;
            // The return x is offset from the player: +10 for missions 1–3 and 7 and up, and −10
            // for missions 4–6, which matches those missions' facings.
            if (SaveLoadScript.actmission < 4)
                SaveLoadScript.playrposx = player.transform.position.x + 10;
            if (SaveLoadScript.actmission > 3 && SaveLoadScript.actmission < 7)
                SaveLoadScript.playrposx = player.transform.position.x - 10;
            if (SaveLoadScript.actmission > 6)
                SaveLoadScript.playrposx = player.transform.position.x + 10;
            SaveLoadScript.playrposy = player.transform.position.y;
            SaveLoadScript.playrposz = player.transform.position.z;
            SaveLoadScript.playrot = player.transform.rotation.eulerAngles.y;
            SpawnBoss();
            GameInit.decide = 0;
            GameInit.MsgTxtB = "Check your map for\na red <color=red>X</color> mark to\nlocate your target";
            GameInit.ShowMsgB = true;
            // Requires an AudioSource on this same object.
            GetComponent<AudioSource>().Play();
        }
        if (GameInit.decide == 2)
            GameInit.decide = 0;
    }

    public virtual void doRefresh()
    {
        // Clearing battleWon first means a win is paid only once, even if doRefresh runs again.
        if (SaveLoadScript.battleWon)
        {
            SaveLoadScript.battleWon = false;
            GameInit.Money += tmpreward;
            GameInit.autosave = true;
            tmprewardc = tmpreward;
            // RewardPref always spawns at the fixed point (0.5, 0.7, 500).
            Instantiate(RewardPref, new Vector3(0.5f, 0.7f, 500), Quaternion.identity);
            ++SaveLoadScript.actmission;
            WantedNum = SaveLoadScript.actmission;
            // After mission 10 the index wraps to 1. The outfit and weapon unlock, stored in
            // PlayerPrefs, happens only while outfitb is still 0, so on later cycles it only
            // wraps.
            if (SaveLoadScript.actmission > 10)
            {
                if (SaveLoadScript.outfitb == 0)
                {
                    GameInit.MsgTxtB = "Congratulations!\nAll Wanted missions completed.\n- Outfit Unlocked\n- Weapon Unlocked\nWanted Posters have been reset";
                    GameInit.ShowMsgB = true;
                    SaveLoadScript.outfitb = 1;
                    PlayerPrefs.SetInt("outfitb", SaveLoadScript.outfitb);
                    SaveLoadScript.gunf = 1;
                    SaveLoadScript.gunammof = 999;
                    PlayerPrefs.SetInt("gunf", SaveLoadScript.gunf);
                    PlayerPrefs.SetInt("gunammof", SaveLoadScript.gunammof);
                }
                SaveLoadScript.actmission = 1;
                WantedNum = 1;
            }
        }
        // There are three posting spots: missions 1–3 at one spot facing 90, 4–6 at a second
        // facing 260, and 7–10 at a third facing 157.
        if (SaveLoadScript.actmission == 1)
        {
            Reward = 300;
            bossName = "Jack McCarty";
            transform.position = new Vector3(-343.8f, 4.9f, -278.3f);
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 90;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (SaveLoadScript.actmission == 2)
        {
            Reward = 500;
            bossName = "Manny Willows";
            transform.position = new Vector3(-343.8f, 4.9f, -278.3f);
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 90;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (SaveLoadScript.actmission == 3)
        {
            Reward = 700;
            bossName = "Sam Black";
            transform.position = new Vector3(-343.8f, 4.9f, -278.3f);
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 90;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (SaveLoadScript.actmission == 4)
        {
            Reward = 800;
            bossName = "Rico Jones";
            transform.position = new Vector3(-587.09f, 4.9f, 563.46f);
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 260;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (SaveLoadScript.actmission == 5)
        {
            Reward = 900;
            bossName = "Roberto Hernandez";
            transform.position = new Vector3(-587.09f, 4.9f, 563.46f);
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 260;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (SaveLoadScript.actmission == 6)
        {
            Reward = 1000;
            bossName = "Juan Navarro";
            transform.position = new Vector3(-587.09f, 4.9f, 563.46f);
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 260;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (SaveLoadScript.actmission == 7)
        {
            Reward = 1200;
            bossName = "Danny Sanchez";
            transform.position = new Vector3(656.4f, 4.9f, -615);
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 157;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (SaveLoadScript.actmission == 8)
        {
            Reward = 1500;
            bossName = "Billy Lynch";
            transform.position = new Vector3(656.4f, 4.9f, -615);
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 157;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (SaveLoadScript.actmission == 9)
        {
            Reward = 2000;
            bossName = "Ned Chavez";
            transform.position = new Vector3(656.4f, 4.9f, -615);
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 157;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (SaveLoadScript.actmission == 10)
        {
            Reward = 3000;
            bossName = "Thomas Reed";
            transform.position = new Vector3(656.4f, 4.9f, -615);
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 157;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        else if (SaveLoadScript.actmission == 11)
        {
            SaveLoadScript.actmission = 1;
            Reward = 300;
            bossName = "Jack McCarty";
            transform.position = new Vector3(-343.8f, 4.9f, -278.3f);
            Quaternion rot = transform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.y = 90;
            rot.eulerAngles = euler;
            transform.rotation = rot;
        }
        // Only the blip's x and z follow this object; its own height is kept.
        Vector3 blipV = BlipObj.transform.position;
        blipV.x = transform.position.x;
        BlipObj.transform.position = blipV;
        blipV = BlipObj.transform.position;
        blipV.z = transform.position.z;
        BlipObj.transform.position = blipV;
        // Updating tmpreward to the new mission's reward makes the next win pay that amount.
        tmpreward = Reward;
        // Re-synced because the actmission 11 branch may have just reset the index.
        WantedNum = SaveLoadScript.actmission;
    }

    public virtual void OnTriggerExit(Collider otherObj)
    {
        // Clearing entered allows the prompt again on the next entry once the collider is enabled.
        if (otherObj.tag == "Player" && entered)
            entered = false;
    }

    public virtual void SpawnBoss()
    {
        // All ten location markers are switched off first, so only the current mission's marker
        // stays active.
        BossLocations[0].gameObject.SetActive(false);
        BossLocations[1].gameObject.SetActive(false);
        BossLocations[2].gameObject.SetActive(false);
        BossLocations[3].gameObject.SetActive(false);
        BossLocations[4].gameObject.SetActive(false);
        BossLocations[5].gameObject.SetActive(false);
        BossLocations[6].gameObject.SetActive(false);
        BossLocations[7].gameObject.SetActive(false);
        BossLocations[8].gameObject.SetActive(false);
        BossLocations[9].gameObject.SetActive(false);
        // WantedNum n activates BossLocations[n-1] and spawns a boss at its position with no
        // rotation. Other values spawn nothing.
        if (WantedNum == 1)
        {
            BossLocations[0].gameObject.SetActive(true);
            Instantiate(BossA, BossLocations[0].transform.position, Quaternion.identity);
        }
        else if (WantedNum == 2)
        {
            BossLocations[1].gameObject.SetActive(true);
            Instantiate(BossB, BossLocations[1].transform.position, Quaternion.identity);
        }
        else if (WantedNum == 3)
        {
            BossLocations[2].gameObject.SetActive(true);
            Instantiate(BossA, BossLocations[2].transform.position, Quaternion.identity);
        }
        else if (WantedNum == 4)
        {
            BossLocations[3].gameObject.SetActive(true);
            Instantiate(BossB, BossLocations[3].transform.position, Quaternion.identity);
        }
        else if (WantedNum == 5)
        {
            BossLocations[4].gameObject.SetActive(true);
            Instantiate(BossC, BossLocations[4].transform.position, Quaternion.identity);
        }
        else if (WantedNum == 6)
        {
            BossLocations[5].gameObject.SetActive(true);
            Instantiate(BossD, BossLocations[5].transform.position, Quaternion.identity);
        }
        else if (WantedNum == 7)
        {
            BossLocations[6].gameObject.SetActive(true);
            Instantiate(BossE, BossLocations[6].transform.position, Quaternion.identity);
        }
        else if (WantedNum == 8)
        {
            BossLocations[7].gameObject.SetActive(true);
            Instantiate(BossF, BossLocations[7].transform.position, Quaternion.identity);
        }
        else if (WantedNum == 9)
        {
            BossLocations[8].gameObject.SetActive(true);
            Instantiate(BossG, BossLocations[8].transform.position, Quaternion.identity);
        }
        else if (WantedNum == 10)
        {
            BossLocations[9].gameObject.SetActive(true);
            Instantiate(BossH, BossLocations[9].transform.position, Quaternion.identity);
        }
        // Raises a static flag read by ArrowScr.
        ArrowScr.updarw = true;
    }

    public virtual void Main()
    {
    }
}
