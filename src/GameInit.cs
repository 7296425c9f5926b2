/*
 * Holds game-wide state as static fields (health, money, wanted level, message flags, spawn
 * counts, pause) and runs the HUD and session flow from one scene object. Start resets those
 * statics and then either restores the saved player through LoadGame or, on a new game, shows help
 * and pauses. LateUpdate polls the statics each frame: it updates the health and boss bars, decays
 * the wanted timer, runs the death countdown, swaps the mounted and on-foot buttons, and acts on
 * the autosave and countShoes request flags. The remaining methods handle pausing, calling a
 * horse, the quit confirmation, the horseshoe reward and saving to PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[Serializable]
public class GameInit : MonoBehaviour
{
    /// <summary>
    /// Static fields keep their values across scene loads, which is why Start resets most of them
    /// rather than relying on these initializers.
    /// </summary>
    [NonSerialized]
    public static float Health = 100f;
    [NonSerialized]
    public static int Armor;
    [NonSerialized]
    public static int Money;
    [NonSerialized]
    public static int Wanted;
    [NonSerialized]
    public static float wanTimer;
    [NonSerialized]
    public static float BossHealthbar;
    [NonSerialized]
    public static GameObject activeHorse;
    public GameObject tmpHorse;
    public GameObject unicornHorse;
    public GameObject fadeScreen;
    [NonSerialized]
    public static bool inHouse;
    [NonSerialized]
    public static bool inSaloon;
    [NonSerialized]
    public static bool showmap;
    [NonSerialized]
    public static int selgun;
    [NonSerialized]
    public static bool autosave;
    [NonSerialized]
    public static bool ShowMsg;
    [NonSerialized]
    public static int decide;
    [NonSerialized]
    public static bool ShowMsgB;
    [NonSerialized]
    public static string MsgTxt = string.Empty;
    [NonSerialized]
    public static string MsgTxtB = string.Empty;
    public GameObject YesNoMsg;
    public Text YesNoTxt;
    /// <summary>
    /// Pause writes this into the map blip's x and wantedMapBlipY into its z.
    /// </summary>
    [NonSerialized]
    public static float wantedMapBlipX = 9990f;
    [NonSerialized]
    public static float wantedMapBlipY = 9990f;
    public GameObject WeaponsMenu;
    [NonSerialized]
    public static bool MissionStarted;
    [NonSerialized]
    public static bool RaceStarted;
    [NonSerialized]
    public static int spawnedHorses;
    [NonSerialized]
    public static int spawnedEnemies;
    [NonSerialized]
    public static int spawnedPeds;
    [NonSerialized]
    public static bool paused;
    [NonSerialized]
    public static int lastHorseID;
    /// <summary>
    /// Counts down only after death, and is an instance field, so each new instance of this object
    /// starts again at 40.
    /// </summary>
    private float restartTimer = 40f;
    public GameObject diedUi;
    public GameObject helpUi;
    public Image healthBar;
    public GameObject jumpButton;
    public GameObject ShootButton;
    public GameObject HorseRunButton;
    public GameObject bossHealthUi;
    public Image bossHealthBar;
    [NonSerialized]
    public static bool showBossHealth;
    public GameObject wantedMapBlip;
    public Material hatsMat;
    public Texture2D[] hatsTextures;
    public Material topsMat;
    public Texture2D[] topsTextures;
    public Material pantsMat;
    public Texture2D[] pantsTextures;
    [NonSerialized]
    public static bool countShoes;
    private int totalHorseshoes;

    public virtual void Start()
    {
        // Every session in this scene starts from full health, no wanted level, no mission and
        // nothing spawned, whatever the statics held before.
        Health = 100f;
        BossHealthbar = 100f;
        MissionStarted = false;
        RaceStarted = false;
        showBossHealth = false;
        autosave = false;
        wanTimer = 0f;
        Wanted = 0;
        selgun = 0;
        spawnedHorses = 0;
        spawnedEnemies = 0;
        spawnedPeds = 0;
        ShowMsg = false;
        ShowMsgB = false;
        inHouse = false;
        inSaloon = false;
        showmap = false;
        paused = false;
        // Checks the horseshoe total once, one second after start.
        StartCoroutine(CountHorseshoes());
        // Clears input states that other scripts keep in statics.
        BtnShoot.stratk = 0;
        BtnRide.atck = 0;
        ButtonJumpScript.jumping = 0;
        if (!SaveLoadScript.newGame)
        {
            LoadGame();
        }
        else
        {
            // The flag is cleared so that the next time this scene starts it takes the LoadGame
            // path.
            SaveLoadScript.newGame = false;
            Money = 0;
            helpUi.gameObject.SetActive(true);
            // Pause sets timeScale to 0, so the game stays frozen behind the help panel.
            Pause();
        }
    }

    public virtual void LoadGame()
    {
        var player = GameObject.FindGameObjectWithTag("Player").gameObject;
        // A stored position of exactly 0, 0, 0 (as a new game sets it) is treated as no save, so
        // the player keeps the scene start position.
        if (SaveLoadScript.playrposx != 0f || SaveLoadScript.playrposy != 0f || SaveLoadScript.playrposz != 0f)
        {
            Money = SaveLoadScript.plmney;
            var position = player.transform.position;
            position.x = SaveLoadScript.playrposx;
            player.transform.position = position;
            position = player.transform.position;
            position.y = SaveLoadScript.playrposy;
            player.transform.position = position;
            position = player.transform.position;
            position.z = SaveLoadScript.playrposz;
            player.transform.position = position;
            Quaternion rotation = player.transform.rotation;
            // The saved yaw in degrees is restored; pitch and roll keep their current values.
            rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, SaveLoadScript.playrot, rotation.eulerAngles.z);
            player.transform.rotation = rotation;
            // The saved indices are used directly, so each must lie within its texture array.
            hatsMat.mainTexture = hatsTextures[SaveLoadScript.plhat];
            topsMat.mainTexture = topsTextures[SaveLoadScript.pltops];
            pantsMat.mainTexture = pantsTextures[SaveLoadScript.plpants];
        }
    }

    public virtual IEnumerator EndRide()
    {
        // WaitForSeconds uses scaled time, so this delay stalls while timeScale is 0.
        yield return new WaitForSeconds(0.5f);
        BtnRide.atck = 0;
    }

    public virtual void LateUpdate()
    {
        // The StartPause button opens the weapons menu and freezes time.
        if (Input.GetButtonDown("StartPause"))
        {
            WeaponsMenu.SetActive(true);
            Pause();
        }
        // Health shows as a 0 to 1 fill, so 75 health fills three quarters; the bar turns red
        // below 26.
        healthBar.fillAmount = Health/100f;
            if (countShoes)
            {
                // The flag is cleared before the coroutine starts, so each request runs one count.
                countShoes = false;
                StartCoroutine(CountHorseshoes());
            }
        if (Health < 26f)
        {
            healthBar.color = Color.red;
        }
        else
        {
            healthBar.color = Color.white;
        }

        // The wanted timer decays at 1.8 per second only while no pedestrians are spawned. From 10
        // it drops under 1 after 5 seconds, and the check below then clears Wanted and zeroes the
        // timer. The timer is also capped at 100.
        if (wanTimer > 0f && spawnedPeds < 1)
        {
            wanTimer -= 1.8f*Time.deltaTime;
            Wanted = 1;
        }

        if (wanTimer < 1f)
        {
            Wanted = 0;
            wanTimer = 0;
        }
        if (wanTimer > 100f)
        {
            wanTimer = 100f;
        }
        if (autosave)
        {
            // autosave is a request flag, cleared first so AutoSave runs once per request.
            autosave = false;
            AutoSave();
        }
        if (Health > 100f)
        {
            Health = 100f;
        }
        // Below 1 health is pinned to 0, the death panel shows and restartTimer falls 5 per
        // second; from 40 it goes under 1 after 7.8 seconds of scaled time, then LoadingScene is
        // loaded.
        if (Health < 1f)
        {
            Health = 0;
            restartTimer -= 5f*Time.deltaTime;
            diedUi.gameObject.SetActive(true);
            if (restartTimer < 1f)
            {
                Application.LoadLevel("LoadingScene");
            }
        }
        // The boss bar is shown only while boss health is positive, a mission is running and
        // showBossHealth is set.
        if (BossHealthbar > 0f && MissionStarted && showBossHealth)
        {
            bossHealthUi.SetActive(true);
            bossHealthBar.fillAmount = (BossHealthbar/100f);
        }
        else
        {
            bossHealthUi.SetActive(false);
        }
        // While CamSrc.PlinCar is true the jump and shoot buttons are swapped for the horse run
        // button.
        if (CamSrc.PlinCar)
        {
            jumpButton.SetActive(false);
            ShootButton.SetActive(false);
            HorseRunButton.SetActive(true);
        }
        else
        {
            jumpButton.SetActive(true);
            ShootButton.SetActive(true);
            HorseRunButton.SetActive(false);
        }
        if (ShowMsg)
        {
            // While the yes/no panel is shown, timeScale is forced back to 0 on every frame;
            // DecideYes and DecideNo clear ShowMsg and restore it to 1.
            YesNoMsg.SetActive(true);
            YesNoTxt.text = string.Empty + MsgTxt;
            Time.timeScale = 0f;
        }
        else
        {
            YesNoMsg.SetActive(false);
        }
    }

    public virtual void Pause()
    {
        Vector3 position = wantedMapBlip.transform.position;
        position.x = wantedMapBlipX;
        wantedMapBlip.transform.position = position;
        position = wantedMapBlip.transform.position;
        position.z = wantedMapBlipY;
        wantedMapBlip.transform.position = position;
        paused = true;
        Time.timeScale = 0f;
    }

    public virtual void UnPause()
    {
        paused = false;
        Time.timeScale = 1f;
        // checkgun is set in AnimationController on each unpause.
        AnimationController.checkgun = true;
    }

    /// <summary>
    /// Acts only when the player is on foot and BtnRide.atck is 0; horseID 1 selects the unicorn
    /// prefab and any other value tmpHorse.
    /// </summary>
    public virtual void CallHorse(int horseID)
    {
        if (!CamSrc.PlinCar)
        {
            if (BtnRide.atck == 0)
            {
                var player = GameObject.FindGameObjectWithTag("Player").gameObject;
                var hits = default(RaycastHit);
                // Looks for colliders within 0.6 of a point 20 units along +x and 2 above the
                // player; only an empty result lets an existing horse be moved there.
                var hasWhistle = Physics.OverlapSphere(new Vector3(player.transform.position.x + 20f, player.transform.position.y + 2f, player.transform.position.z), 0.6f);
                // With no active horse, one is spawned 20 units along +x. hits has not been filled
                // by a raycast at this point, so its distance is 0 and the horse appears at the
                // player's height plus 1.2. This path does not run the overlap test.
                if (activeHorse == null)
                {
                    GetComponent<AudioSource>().Play();
                    GameObject hrs;
                    if (horseID == 1)
                    {
                        hrs = (GameObject) Instantiate(unicornHorse, new Vector3(player.transform.position.x + 20f, 1.2f + (player.transform.position.y- hits.distance), player.transform.position.z), Quaternion.identity);
                    }
                    else
                    {
                        hrs = (GameObject) Instantiate(tmpHorse, new Vector3(player.transform.position.x + 20f, 1.2f + (player.transform.position.y- hits.distance), player.transform.position.z), Quaternion.identity);
                    }
                    activeHorse = hrs;
                    hrs.GetComponent<HorseTmpFollow>().enabled = true;
                }
                else
                {
                    GetComponent<AudioSource>().Play();
                    // An existing horse of the other type, recognized by its clone name, is
                    // destroyed and replaced with the requested prefab before it is placed.
                    if (horseID == 1 && activeHorse.name == "Horse(Clone)")
                    {
           Destroy(activeHorse.gameObject);
                        var hrs = (GameObject) Instantiate(unicornHorse, new Vector3(player.transform.position.x + 20f, 1.2f + (player.transform.position.y- hits.distance), player.transform.position.z), Quaternion.identity);
                        activeHorse = hrs;
                    }
                    if (horseID == 0 && activeHorse.name == "Horse2(Clone)")
                    {
         Destroy(activeHorse.gameObject);
                        var hrs = (GameObject) Instantiate(tmpHorse, new Vector3(player.transform.position.x + 20f, 1.2f + (player.transform.position.y- hits.distance), player.transform.position.z), Quaternion.identity);
                        activeHorse = hrs;
                    }
                    if (hasWhistle.Length == 0)
                    {
                        // The ray starts at player height above the target spot, so hits.distance
                        // is the drop to the ground. With the player at y 5 and ground at y 1 the
                        // distance is 4, and the horse lands at 5 + 2 - 4 = 3, which is 2 above
                        // the ground. If nothing is hit within 100 units the horse is not moved.
                        if (Physics.Raycast(new Vector3(player.transform.position.x + 20f, player.transform.position.y, player.transform.position.z), -Vector3.up, out hits, 100))
                        {
                        activeHorse.gameObject.transform.position = new Vector3(player.transform.position.x + 20f, 2f + (player.transform.position.y-hits.distance), player.transform.position.z);
                        activeHorse.GetComponent<HorseTmpFollow>().enabled = true;
                        }
                    }
                    else
                    {
                        // With the +x spot occupied, the same test runs 20 units along -x; if both
                        // spots are occupied a message is shown instead.
                        var hasWhistleB = Physics.OverlapSphere(new Vector3(player.transform.position.x- 20f, player.transform.position.y + 2f, player.transform.position.z), 0.6f);
                        if (hasWhistleB.Length == 0)
                        {
                            if (Physics.Raycast(new Vector3(player.transform.position.x-20f, player.transform.position.y, player.transform.position.z), -Vector3.up, out hits, 100))
                            {
                            activeHorse.gameObject.transform.position = new Vector3(player.transform.position.x- 20f, 2f + (player.transform.position.y-hits.distance), player.transform.position.z);
                            activeHorse.GetComponent<HorseTmpFollow>().enabled = true;
                            }
                        }
                        else
                        {
                            MsgTxtB = "Can't call for horse.\nhere. Try again later.";
                            ShowMsgB = true;
                        }
                    }
                    Debug.Log(hits.distance);
                }
            }
        }
    }

    public virtual void DecideYes()
    {
        ShowMsg = false;
        // decide is read by checkyesno: 1 means yes and 2 means no.
        decide = 1;
        Time.timeScale = 1f;
    }

    public virtual void DecideNo()
    {
        ShowMsg = false;
        decide = 2;
        Time.timeScale = 1f;
    }

    public virtual void QuitGame()
    {
        // Only one confirmation can be pending: a shown message or an unread decision blocks a new
        // one.
        if (!ShowMsg && decide == 0)
        {
            // checkyesno waits 0.2 seconds of scaled time, so with timeScale 0 it resumes only
            // after DecideYes or DecideNo restores time.
            StartCoroutine(checkyesno());
            Time.timeScale = 0f;
            ShowMsg = true;
            MsgTxt = "\nQUIT GAME?\nAny unsaved progress will be lost.\nAre you sure?";
        }
    }

    public virtual IEnumerator checkyesno()
    {
        yield return new WaitForSeconds(0.2f);
        // Yes restores time and loads scene 0, and no freezes time again; both reset decide to 0
        // so QuitGame can run again.
        if (decide == 1)
        {
            Time.timeScale = 1f;
            Application.LoadLevel(0);
            decide = 0;
        }
        if (decide == 2)
        {
            Time.timeScale = 0f;
            decide = 0;
        }
    }

    public virtual IEnumerator CountHorseshoes()
    {
        yield return new WaitForSeconds(1f);
        // Sums the ten horseshoe counters. A total above 9, such as ten counters at 1, unlocks the
        // outfit only once, because outfitc is then set to 1 and stored in PlayerPrefs.
        totalHorseshoes = SaveLoadScript.shoea+SaveLoadScript.shoeb+SaveLoadScript.shoec+SaveLoadScript.shoed+SaveLoadScript.shoee+SaveLoadScript.shoef+SaveLoadScript.shoeg+SaveLoadScript.shoeh+SaveLoadScript.shoei+SaveLoadScript.shoej;
    if (totalHorseshoes > 9f && SaveLoadScript.outfitc == 0)
        {
            MsgTxtB = "Congratulations!\nAll Horseshoes collected.\n- Outfit Unlocked";
            ShowMsgB = true;
            SaveLoadScript.outfitc = 1;
            PlayerPrefs.SetInt("outfitc", SaveLoadScript.outfitc);
        }
    }

    public virtual void AutoSave()
    {
        // Position and yaw are taken from whatever object CamSrc.whoToLookAt holds.
        var player = CamSrc.whoToLookAt.gameObject;
        SaveLoadScript.plmney = Money;
        // Each value goes to PlayerPrefs under its own key; these key names are the ones the
        // values are stored under.
        PlayerPrefs.SetInt("plmney", SaveLoadScript.plmney);
        PlayerPrefs.SetInt("actmission", SaveLoadScript.actmission);
        PlayerPrefs.SetInt("actrace", SaveLoadScript.actrace);
        PlayerPrefs.SetInt("hrsmp", SaveLoadScript.horseshoemap);
        PlayerPrefs.SetInt("hrswstle", SaveLoadScript.horsewhistle);
        // Position and yaw are stored as ints, so the fractions are dropped.
        SaveLoadScript.playrposx = player.transform.position.x;
        PlayerPrefs.SetInt("playrposx", ((int) SaveLoadScript.playrposx));
        SaveLoadScript.playrposy = player.transform.position.y;
        PlayerPrefs.SetInt("playrposy", ((int) SaveLoadScript.playrposy));
        SaveLoadScript.playrposz = player.transform.position.z;
        PlayerPrefs.SetInt("playrposz", ((int) SaveLoadScript.playrposz));
        SaveLoadScript.playrot = player.transform.rotation.eulerAngles.y;
        PlayerPrefs.SetInt("playrot", ((int) SaveLoadScript.playrot));
        PlayerPrefs.SetInt("guna", SaveLoadScript.guna);
        PlayerPrefs.SetInt("gunb", SaveLoadScript.gunb);
        PlayerPrefs.SetInt("gunc", SaveLoadScript.gunc);
        PlayerPrefs.SetInt("gund", SaveLoadScript.gund);
        PlayerPrefs.SetInt("gune", SaveLoadScript.gune);
        PlayerPrefs.SetInt("gunf", SaveLoadScript.gunf);
        PlayerPrefs.SetInt("gunammoa", SaveLoadScript.gunammoa);
        PlayerPrefs.SetInt("gunammob", SaveLoadScript.gunammob);
        PlayerPrefs.SetInt("gunammoc", SaveLoadScript.gunammoc);
        PlayerPrefs.SetInt("gunammod", SaveLoadScript.gunammod);
        PlayerPrefs.SetInt("gunammoe", SaveLoadScript.gunammoe);
        PlayerPrefs.SetInt("gunammof", SaveLoadScript.gunammof);
        PlayerPrefs.SetInt("shoeuncka", SaveLoadScript.shoea);
        PlayerPrefs.SetInt("shoeunckb", SaveLoadScript.shoeb);
        PlayerPrefs.SetInt("shoeunckc", SaveLoadScript.shoec);
        PlayerPrefs.SetInt("shoeunckd", SaveLoadScript.shoed);
        PlayerPrefs.SetInt("shoeuncke", SaveLoadScript.shoee);
        PlayerPrefs.SetInt("shoeunckf", SaveLoadScript.shoef);
        PlayerPrefs.SetInt("shoeunckg", SaveLoadScript.shoeg);
        PlayerPrefs.SetInt("shoeunckh", SaveLoadScript.shoeh);
        PlayerPrefs.SetInt("shoeuncki", SaveLoadScript.shoei);
        PlayerPrefs.SetInt("shoeunckj", SaveLoadScript.shoej);
        // Confirmation goes through the secondary message flags.
        MsgTxtB = "Game Saved";
        ShowMsgB = true;
    }

    public virtual void Main()
    {
    }
}
