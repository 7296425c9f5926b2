/*
 * Exercises the settings buttons, the music manager, the gun, item, drink and house shops, doors,
 * interior triggers and the weapon and dynamite buttons. Purchases read and write GameInit.Money
 * and counters in SaveLoadScript, and report failures through GameInit.MsgTxtB and ShowMsgB. Zone
 * scripts are entered by sending OnTriggerEnter with the player. Those that ask first pause the
 * game with a yes/no dialog, which AnswerYes answers. Several zones switch their trigger off after
 * use and on again after a delay, so tests wait before entering again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Settings, shops, houses and the weapon select.</summary>
public class ShopTests : GameTest
{
    // A yes/no dialog answered by the Yes button's click, as the player does.
    static void AnswerYes()
    {
        // The Yes button is made after the question is raised. Half a second lets the dialog pause
        // time before the click, and 0.3 s afterwards lets the answer take effect.
        var yes = Make<BtnYesNoScr>("Yes");
        yes.gameObject.AddComponent<GUITexture>();
        Engine.Run(0.5f);
        Assert.Equal(0f, Time.timeScale);
        yes.SendMessage("OnMouseDown");
        Engine.Run(0.3f);
    }

    /// <summary>
    /// Gives the zone script a trigger box and an audio source before it starts.
    /// </summary>
    static T Zone<T>() where T : MonoBehaviour
    {
        var zone = Make<T>();
        zone.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        zone.gameObject.AddComponent<AudioSource>();
        return zone;
    }

    [Fact]
    public void SettingsFlipTheirLabelsSaveAndPlayOrStopTheMusic()
    {
        var music = Make<BtnMusic>();
        music.gameObject.AddComponent<AudioSource>();
        music.mscText = Make<Text>();
        music.musicSource = Make<AudioSource>("Music").gameObject;
        music.musicSource.GetComponent<AudioSource>().loop = true;
        var shadows = Make<BtnShadows>();
        shadows.gameObject.AddComponent<AudioSource>();
        shadows.mscText = Make<Text>();
        Engine.Step();
        // Defaults read Music ON and HD Shadows OFF.
        Assert.Equal(("Music: ON", "HD Shadows: OFF"), (music.mscText.text, shadows.mscText.text));

        // Each toggle flips its label and writes PlayerPrefs: gmaudio 0 or 1, and shadows 1. Music
        // off stops the looping source and music on plays it again.
        music.ChangeMusic();
        shadows.ChangeShadows();
        Assert.Equal(("Music: OFF", 0), (music.mscText.text, PlayerPrefs.GetInt("gmaudio", -1)));
        Assert.False(music.musicSource.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(("HD Shadows: ON", 1), (shadows.mscText.text, PlayerPrefs.GetInt("shadows")));
        music.ChangeMusic();
        Assert.Equal(("Music: ON", 1), (music.mscText.text, PlayerPrefs.GetInt("gmaudio")));
        Assert.True(music.musicSource.GetComponent<AudioSource>().isPlaying);

        var sun = Make<Light>("Sun");
        sun.gameObject.AddComponent<ShadowsShow>();
        // ShadowsShow sets hard shadows and removes itself in one step.
        Engine.Step();
        Assert.Equal(LightShadows.Hard, sun.shadows);
        Assert.Null(sun.GetComponent<ShadowsShow>());
    }

    [Fact]
    public void MusicFollowsMissionRaceTrainSaloonOrMain()
    {
        var manager = Make<MusicManager>();
        manager.myAudio = manager.gameObject.AddComponent<AudioSource>();
        manager.bmgMain = new AudioClip("main", 60); manager.bmgSaloon = new AudioClip("saloon", 60);
        manager.bmgMission = new AudioClip("mission", 60); manager.bmgRace = new AudioClip("race", 60);
        Engine.Step();
        // With no flags set the main clip plays.
        Assert.Equal("main", manager.myAudio.clip.name);
        GameInit.inSaloon = true; Engine.Step();
        Assert.Equal("saloon", manager.myAudio.clip.name);
        // The train mission outranks the saloon.
        TrainManager.missionStarted = true; Engine.Step();
        Assert.Equal("mission", manager.myAudio.clip.name);
        TrainManager.missionStarted = false; GameInit.RaceStarted = true; Engine.Step();
        Assert.Equal("race", manager.myAudio.clip.name);
        // GameInit.MissionStarted outranks a race.
        GameInit.MissionStarted = true; Engine.Step();
        Assert.Equal("mission", manager.myAudio.clip.name);
        Assert.True(manager.myAudio.isPlaying);

        // With music disabled in the save, AudioCheckDisable turns the manager off and stops its
        // already playing source.
        SaveLoadScript.musicenable = 0;
        var quiet = Make<MusicManager>();
        quiet.myAudio = quiet.gameObject.AddComponent<AudioSource>();
        var check = quiet.gameObject.AddComponent<AudioCheckDisable>();
        quiet.myAudio.loop = true; quiet.myAudio.Play();
        Engine.Step();
        Assert.False(quiet.enabled);
        Assert.False(quiet.myAudio.isPlaying);
    }

    /// <summary>
    /// Makes a buy button for one gun id with the given prices and ammo per buy, and steps once so
    /// its label is written.
    /// </summary>
    BuyGunScr GunButton(int id, int newPrice, int ammoPrice, int ammo)
    {
        var button = Make<BuyGunScr>();
        button.gameObject.AddComponent<AudioSource>();
        button.gunText = Make<Text>();
        button.GunID = id; button.GunName = "Rifle";
        button.NewGunPrice = newPrice; button.AmmoPrice = ammoPrice; button.giveAmmo = ammo;
        Engine.Step();
        return button;
    }

    [Fact]
    public void GunShopSellsTheGunThenItsAmmo()
    {
        GameInit.Money = 600;
        var rifle = GunButton(3, 500, 40, 30);
        Assert.Contains("Cost $500", rifle.gunText.text);
        Assert.Contains("Dmg", rifle.gunText.text);
        // The first click buys the gun: 600 − 500 leaves 100, gunc becomes 1 and ammo starts at
        // 30.
        rifle.onClick();
        Assert.Equal((100, 1, 30), (GameInit.Money, SaveLoadScript.gunc, SaveLoadScript.gunammoc));
        // After buying, the label offers ammo at the ammo price.
        Assert.Contains("(+30 Ammo)", rifle.gunText.text);
        Assert.Contains("Cost $40", rifle.gunText.text);
        // Two ammo buys at 40 leave 20 and 90 rounds.
        rifle.onClick(); rifle.onClick();
        Assert.Equal((20, 90), (GameInit.Money, SaveLoadScript.gunammoc));
        // 20 is below 40, so the buy is refused with a message and no charge.
        rifle.onClick();
        Assert.Equal((20, "Not enough cash", true), (GameInit.Money, GameInit.MsgTxtB, GameInit.ShowMsgB));

        // Indoors the button does nothing, even with money.
        GameInit.inHouse = true; GameInit.Money = 1000;
        rifle.onClick();
        Assert.Equal(1000, GameInit.Money);
    }

    [Fact]
    public void AmmoStopsAtItsCap()
    {
        GameInit.Money = 1000;
        SaveLoadScript.gunammoa = 990;
        var pistol = GunButton(1, 0, 10, 50);
        // 990 + 50 is capped at 999 and still costs 10; at the cap a click is refused without
        // charge.
        pistol.onClick();
        Assert.Equal((999, 990), (SaveLoadScript.gunammoa, GameInit.Money));
        pistol.onClick();
        Assert.Equal((999, 990, "Maxed out ammo"), (SaveLoadScript.gunammoa, GameInit.Money, GameInit.MsgTxtB));

        SaveLoadScript.gunammod = 8;
        // Id 4 is dynamite: 8 + 3 stops at 9, and 20 is charged.
        var dynamite = GunButton(4, 0, 20, 3);
        Assert.Contains("(+3 Dynamites)", dynamite.gunText.text);
        dynamite.onClick();
        Assert.Equal((9, 970), (SaveLoadScript.gunammod, GameInit.Money));
    }

    [Fact]
    public void GunShopZoneOpensTheMenuAndPauses()
    {
        var player = Player(Vector3.zero);
        var shop = Zone<ShowGunsMenu>();
        shop.MenuPref = new GameObject("GunsMenu");
        shop.MenuPref.SetActive(false);
        Engine.Step();
        // Entering opens the menu, pauses, and disables the zone's collider.
        shop.SendMessage("OnTriggerEnter", player);
        Assert.True(shop.MenuPref.activeSelf);
        Assert.Equal((true, 0f), (GameInit.paused, Time.timeScale));
        Assert.False(shop.GetComponent<Collider>().enabled);
        // Time is restarted by hand so the re-enable delay can run; 4.1 s brings the collider
        // back.
        Time.timeScale = 1;
        Engine.Run(4.1f);
        Assert.True(shop.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void ItemShopSellsEachItemOnce()
    {
        var map = Make<BuyItemScr>();
        map.gameObject.AddComponent<AudioSource>();
        map.ItemText = Make<Text>();
        map.ItemName = "Map"; map.ItemPrice = 300;
        GameInit.Money = 200;
        Engine.Step();
        Assert.Equal("Map\n$300\nBUY", map.ItemText.text);
        // At 200 against 300 the buy is refused and horseshoemap stays 0.
        map.onClick();
        Assert.Equal(("Not enough cash", 0), (GameInit.MsgTxtB, SaveLoadScript.horseshoemap));
        GameInit.Money = 700;
        // The second click after buying changes nothing: 700 − 300 leaves 400, the label reads
        // PURCHASED in red.
        map.onClick(); map.onClick();
        Assert.Equal((400, 1, "Map\n\nPURCHASED"), (GameInit.Money, SaveLoadScript.horseshoemap, map.ItemText.text));
        Assert.Equal(Color.red, map.ItemText.color);
    }

    [Fact]
    public void SaloonDrinkCostsTenForTwentyFiveHealth()
    {
        var player = Player(Vector3.zero);
        var bar = Zone<BuyDrinkScr>();
        Engine.Step();
        // 15 − 10 leaves 5 and 50 + 25 gives 75; decide is back to 0 after the answer.
        GameInit.Money = 15; GameInit.Health = 50;
        bar.SendMessage("OnTriggerEnter", player);
        Assert.StartsWith("BUY A DRINK?", GameInit.MsgTxt);
        AnswerYes();
        Assert.Equal((5, 75f, 0), (GameInit.Money, GameInit.Health, GameInit.decide));

        // After the exit and a four-second wait, entering again raises the question again.
        bar.SendMessage("OnTriggerExit", player);
        Engine.Run(4f);
        bar.SendMessage("OnTriggerEnter", player);
        AnswerYes();
        // With 5 left the drink is refused and health is unchanged.
        Assert.Equal((5, 75f, "Not enough money"), (GameInit.Money, GameInit.Health, GameInit.MsgTxtB));
    }

    [Fact]
    public void BuyingAHouseShowsItsDoorAndDropsTheZoneNextStart()
    {
        var player = Player(Vector3.zero);
        var zone = Zone<BuyHouse>();
        zone.safehouseID = 2; zone.housePrice = 1000;
        zone.houseDoor = new GameObject("Door");
        zone.houseDoor.SetActive(false);
        // 999 is one short of the 1000 price, so Yes is refused and shouseb stays 0.
        GameInit.Money = 999;
        Engine.Step();
        zone.SendMessage("OnTriggerEnter", player);
        AnswerYes();
        Assert.Equal(("Not enough money", 0), (GameInit.MsgTxtB, SaveLoadScript.shouseb));

        GameInit.Money = 1500;
        Engine.Run(3f);
        zone.SendMessage("OnTriggerEnter", player);
        AnswerYes();
        // The purchase takes 1000 from 1500, sets shouseb, shows the door, and removes the zone
        // within a second.
        Assert.Equal((500, 1), (GameInit.Money, SaveLoadScript.shouseb));
        Assert.True(zone.houseDoor.activeSelf);
        Engine.Run(1f);
        Assert.False(zone);

        // A new zone for the same safehouse id destroys itself at start, with shouseb already set.
        var again = Make<BuyHouse>();
        again.safehouseID = 2;
        Engine.Step();
        Assert.False(again);
    }

    [Fact]
    public void DoorsMoveThePlayerAndMarkTheInterior()
    {
        var player = Player(Vector3.zero);
        var fade = Engine.Prefab(new GameObject("Fade"));
        var inside = new GameObject("SaloonInside");
        inside.transform.position = new Vector3(100, 0, 100);
        inside.transform.rotation = Quaternion.Euler(0, 90, 0);
        var door = Make<EnterRoomScr>("SaloonDoor");
        door.gameObject.AddComponent<AudioSource>();
        door.DoorLocation = inside; door.fadeScreen = fade; door.isSaloon = true;
        var house = Make<EnterRoomScr>("HouseDoor");
        house.isSafehouse = true; house.safehouseID = 1;
        // selgun starts at 2 so its reset on entering is visible.
        GameInit.selgun = 2;
        Engine.Step();
        // The door for safehouse 1 starts hidden, no house having been bought.
        Assert.False(house.gameObject.activeSelf);

        door.SendMessage("OnTriggerEnter", player);
        // Entering marks the player indoors and in the saloon, drops the gun, locks controls,
        // moves the player and spawns the fade.
        Assert.Equal((true, true, 0, true), (GameInit.inHouse, GameInit.inSaloon, GameInit.selgun, CamSrc.lockCtrls));
        Assert.Equal(new Vector3(100, 0, 100), player.transform.position);
        Assert.NotNull(GameObject.Find("Fade(Clone)"));
        // After 1.1 s controls unlock and the player has the interior's 90° yaw.
        Engine.Run(1.1f);
        Assert.False(CamSrc.lockCtrls);
        Assert.Equal(90f, player.transform.eulerAngles.y, 1);

        var room = new GameObject("Room");
        room.SetActive(false);
        // The interior trigger shows its room on entry and hides it on exit.
        var trigger = Make<InterriorTrigger>();
        trigger.interriorObj = room;
        trigger.SendMessage("OnTriggerEnter", player);
        Assert.True(room.activeSelf);
        trigger.SendMessage("OnTriggerExit", player);
        Assert.False(room.activeSelf);
    }

    /// <summary>
    /// Each slot sits at x 100 × id, so where the shared selection image moves shows which slot was
    /// chosen.
    /// </summary>
    ButtonSelGun Slot(int id, Image selection)
    {
        var slot = Make<ButtonSelGun>("Slot" + id);
        slot.gameObject.AddComponent<AudioSource>();
        slot.transform.position = new Vector3(100 * id, 50, 0);
        slot.gunID = id; slot.selection = selection;
        slot.ammoText = Make<Text>(); slot.gunIcon = Make<Image>(); slot.myImage = Make<Image>();
        slot.myButtonIcon = Make<Button>();
        return slot;
    }

    [Fact]
    public void WeaponSlotsShowByAmmoAndMoveTheSelection()
    {
        // The pistol has 12 rounds and the shotgun none, so only the pistol slot shows.
        SaveLoadScript.gunammoa = 12; SaveLoadScript.gunammob = 0;
        var selection = Make<Image>("Selection");
        var pistol = Slot(1, selection);
        var shotgun = Slot(2, selection);
        var hud = Make<BtnGuardScr>();
        hud.ammoText = Make<Text>(); hud.gunIcon = Make<Image>();
        hud.gun0 = new Sprite("fists"); hud.gun1 = new Sprite("pistol");
        Engine.Step();
        Assert.Equal(("12", true), (pistol.ammoText.text, pistol.gunIcon.enabled));
        Assert.Equal(("", false, false), (shotgun.ammoText.text, shotgun.gunIcon.enabled, shotgun.myButtonIcon.enabled));
        Assert.Equal("fists", hud.gunIcon.sprite.name);

        // Selecting sets selgun and guarded to 1, moves the selection to the slot, and the HUD
        // shows the pistol and its ammo.
        pistol.SelectGun();
        Engine.Step();
        Assert.Equal((1, 1), (GameInit.selgun, BtnGuardScr.guarded));
        Assert.Equal(new Vector3(100, 50, 0), selection.transform.position);
        Assert.Equal(("pistol", "12"), (hud.gunIcon.sprite.name, hud.ammoText.text));
    }

    [Fact]
    public void DynamiteButtonShowsTheCountAndHoldsItsRequestOneSecond()
    {
        var bomb = Make<BtnBombScr>();
        bomb.drtxt = Make<Text>(); bomb.btnIcon = Make<Image>();
        SaveLoadScript.gunammod = 3;
        Engine.Step();
        Assert.Equal(("3", true), (bomb.drtxt.text, bomb.btnIcon.enabled));
        // A throw request stays 1 for about a second: still 1 at 0.9 s, 0 by 1.1 s.
        bomb.DoThrow();
        Assert.Equal(1, BtnBombScr.throwbmb);
        Engine.Run(0.9f);
        Assert.Equal(1, BtnBombScr.throwbmb);
        Engine.Run(0.2f);
        Assert.Equal(0, BtnBombScr.throwbmb);

        // With CamSrc.PlinCar set or indoors, DoThrow leaves the request at 0.
        CamSrc.PlinCar = true;
        bomb.DoThrow();
        CamSrc.PlinCar = false; GameInit.inHouse = true;
        bomb.DoThrow();
        Assert.Equal(0, BtnBombScr.throwbmb);
        // With no dynamite the count is blank and the icon hidden.
        SaveLoadScript.gunammod = 0;
        Engine.Step();
        Assert.Equal(("", false), (bomb.drtxt.text, bomb.btnIcon.enabled));
    }
}
