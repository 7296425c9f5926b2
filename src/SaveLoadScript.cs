/*
 * Keeps saved progress in static fields, so the values survive scene loads, and refills every one
 * of them except battleWon from PlayerPrefs when the menu scene's instance runs Start. Each read
 * falls back to the same value the field is initialised with. With an empty prefs file, that gives
 * mission 1, race 1, the first gun with 120 rounds and music on, with the other counts at 0.
 * newGame is decided from the mission key alone, before any other value is read.
 */
using System;
using UnityEngine;

/// <summary>
/// Saved progress. Lives in the main menu scene and, when that scene starts, reads back from
/// PlayerPrefs every value that the save paths write; a missing key gives the new game's
/// starting loadout.
/// </summary>
[Serializable]
public class SaveLoadScript : MonoBehaviour
{
    [NonSerialized]
    public static int plmney;
    [NonSerialized]
    public static int actmission = 1;
    [NonSerialized]
    public static int actrace = 1;
    [NonSerialized]
    public static int guna = 1;
    [NonSerialized]
    public static int gunb, gunc, gund, gune, gunf;
    [NonSerialized]
    public static int gunammoa = 120;
    [NonSerialized]
    public static int gunammob, gunammoc, gunammod, gunammoe, gunammof;
    [NonSerialized]
    public static int horseshoemap, horsewhistle;
    [NonSerialized]
    public static int plhat, pltops, plpants;
    [NonSerialized]
    public static int outfita, outfitb, outfitc;
    [NonSerialized]
    public static int shousea, shouseb, shousec, shoused, housesaved;
    [NonSerialized]
    public static int shoea, shoeb, shoec, shoed, shoee, shoef, shoeg, shoeh, shoei, shoej;
    [NonSerialized]
    public static int musicenable = 1;
    [NonSerialized]
    public static int shadows;
    [NonSerialized]
    public static int noads;
    /// <summary>
    /// Read with GetInt, so these hold whole numbers: a stored 12 loads as 12.0, and the example
    /// also reads the saved x and z with GetInt.
    /// </summary>
    [NonSerialized]
    public static float playrposx, playrposy, playrposz, playrot;
    [NonSerialized]
    public static bool newGame = true;
    /// <summary>
    /// Start never touches battleWon, so it keeps its value across menu visits; it starts false at
    /// launch.
    /// </summary>
    [NonSerialized]
    public static bool battleWon;

    public virtual void Start()
    {
        // Every save path writes the mission, so without it there is no saved progress.
        newGame = !PlayerPrefs.HasKey("actmission");
        plmney = PlayerPrefs.GetInt("plmney", 0);
        actmission = PlayerPrefs.GetInt("actmission", 1);
        actrace = PlayerPrefs.GetInt("actrace", 1);
        guna = PlayerPrefs.GetInt("guna", 1);
        gunb = PlayerPrefs.GetInt("gunb", 0);
        gunc = PlayerPrefs.GetInt("gunc", 0);
        gund = PlayerPrefs.GetInt("gund", 0);
        gune = PlayerPrefs.GetInt("gune", 0);
        gunf = PlayerPrefs.GetInt("gunf", 0);
        gunammoa = PlayerPrefs.GetInt("gunammoa", 120);
        gunammob = PlayerPrefs.GetInt("gunammob", 0);
        gunammoc = PlayerPrefs.GetInt("gunammoc", 0);
        gunammod = PlayerPrefs.GetInt("gunammod", 0);
        gunammoe = PlayerPrefs.GetInt("gunammoe", 0);
        gunammof = PlayerPrefs.GetInt("gunammof", 0);
        // From here on several keys differ from the field names: hrsmp and hrswstle for the horse
        // items, shoeuncka to shoeunckj for the shoes and gmaudio for music, so a save must write
        // those keys for Start to find them.
        horseshoemap = PlayerPrefs.GetInt("hrsmp", 0);
        horsewhistle = PlayerPrefs.GetInt("hrswstle", 0);
        plhat = PlayerPrefs.GetInt("plhat", 0);
        pltops = PlayerPrefs.GetInt("pltops", 0);
        plpants = PlayerPrefs.GetInt("plpants", 0);
        outfita = PlayerPrefs.GetInt("outfita", 0);
        outfitb = PlayerPrefs.GetInt("outfitb", 0);
        outfitc = PlayerPrefs.GetInt("outfitc", 0);
        shousea = PlayerPrefs.GetInt("shousea", 0);
        shouseb = PlayerPrefs.GetInt("shouseb", 0);
        shousec = PlayerPrefs.GetInt("shousec", 0);
        shoused = PlayerPrefs.GetInt("shoused", 0);
        housesaved = PlayerPrefs.GetInt("housesaved", 0);
        shoea = PlayerPrefs.GetInt("shoeuncka", 0);
        shoeb = PlayerPrefs.GetInt("shoeunckb", 0);
        shoec = PlayerPrefs.GetInt("shoeunckc", 0);
        shoed = PlayerPrefs.GetInt("shoeunckd", 0);
        shoee = PlayerPrefs.GetInt("shoeuncke", 0);
        shoef = PlayerPrefs.GetInt("shoeunckf", 0);
        shoeg = PlayerPrefs.GetInt("shoeunckg", 0);
        shoeh = PlayerPrefs.GetInt("shoeunckh", 0);
        shoei = PlayerPrefs.GetInt("shoeuncki", 0);
        shoej = PlayerPrefs.GetInt("shoeunckj", 0);
        musicenable = PlayerPrefs.GetInt("gmaudio", 1);
        shadows = PlayerPrefs.GetInt("shadows", 0);
        noads = PlayerPrefs.GetInt("noads", 0);
        playrposx = PlayerPrefs.GetInt("playrposx", 0);
        playrposy = PlayerPrefs.GetInt("playrposy", 0);
        playrposz = PlayerPrefs.GetInt("playrposz", 0);
        playrot = PlayerPrefs.GetInt("playrot", 0);
    }
}
