/*
 * Covers player progress outside missions: horseshoes and the achievement screen, menu buttons,
 * pickups, the treasure chest, breakable props, the wardrobe, cart paint, ads and purchases. Each
 * test wires the components, steps the engine, sends trigger, collision or touch input and then
 * checks the static save fields on SaveLoadScript and GameInit and the values in PlayerPrefs. Save
 * fields named with letters are set directly before objects start, since start-up reads them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Horseshoes and achievements, pickups and props, clothes, ads.</summary>
public class ProgressTests : GameTest
{
    /// <summary>
    /// A fresh press: finger 1 in the Began phase at the given screen point.
    /// </summary>
    static Touch Tap(Vector2 at) { return new Touch { fingerId = 1, position = at, phase = TouchPhase.Began }; }

    /// <summary>
    /// A shoe is tagged Collectable, has a shadow child and blip and sparkle prefabs, and shares
    /// one blips parent so the map blips created for all shoes can be counted together.
    /// </summary>
    HrsShoePick Shoe(int id, GameObject blips)
    {
        var shoe = Make<HrsShoePick>("Shoe" + id);
        shoe.tag = "Collectable";
        shoe.HorseShoeID = id;
        new GameObject("Shadow").transform.SetParent(shoe.transform);
        shoe.mapBlip = Engine.Prefab(new GameObject("Blip"));
        shoe.PrtclPref = Engine.Prefab(new GameObject("Sparkle"));
        shoe.BlipsParrent = blips;
        return shoe;
    }

    [Fact]
    public void HorseshoesAreSavedAndCountedAndTheLastUnlocksAnOutfit()
    {
        var player = Player(Vector3.zero);
        var blips = new GameObject("Blips");
        SaveLoadScript.shoea = 1;
        // Marks shoes 3 to 10 as collected through the fields shoec to shoej ('a' + id - 1); with
        // shoea set and c and e cleared again, only shoes 2, 3 and 5 remain.
        for (int id = 3; id <= 10; id++) typeof(SaveLoadScript).GetField("shoe" + (char)('a' + id - 1)).SetValue(null, 1);
        SaveLoadScript.shoec = 0; SaveLoadScript.shoee = 0;
        var found = Shoe(1, blips);
        var second = Shoe(2, blips);
        var third = Shoe(3, blips);
        var fifth = Shoe(5, blips);
        var game = Make<GameInit>();
        // GameInit is disabled so its own updates do not run; the horseshoe count is started by
        // hand below.
        game.enabled = false;
        Engine.Step();
        Engine.Step();
        // The already collected shoe 1 destroys itself at start-up, leaving three map blips, of
        // which the first is inactive.
        Assert.False(found);
        Assert.Equal(3, blips.transform.childCount);
        Assert.False(blips.transform.GetChild(0).gameObject.activeSelf);

        second.SendMessage("OnTriggerEnter", player);
        // Collecting shoe 2 saves its unlock key and reports two remaining.
        Assert.Equal((1, "Horseshoe collected!\n2 remaining"), (PlayerPrefs.GetInt("shoeunckb"), GameInit.MsgTxtB));
        Engine.Step();
        Assert.False(second);
        third.SendMessage("OnTriggerEnter", player);
        Engine.Step();
        fifth.SendMessage("OnTriggerEnter", player);
        // The last shoe shows the all-collected message and sets countShoes.
        Assert.Equal("Congratulations!\nAll Horseshoes collected.\n- Outfit Unlocked", GameInit.MsgTxtB);
        Assert.True(GameInit.countShoes);

        // Running the count coroutine for 1.1 s unlocks outfit c in both the save field and
        // PlayerPrefs.
        game.StartCoroutine(game.CountHorseshoes());
        Engine.Run(1.1f);
        Assert.Equal((1, 1), (SaveLoadScript.outfitc, PlayerPrefs.GetInt("outfitc")));
    }

    [Fact]
    public void AchievementIconsShowLocksAndScrollWithTheButtons()
    {
        MainCamera();
        // With only shoeb saved, icon number 2 shows the horseshoe and icon number 1 shows the
        // lock.
        SaveLoadScript.shoeb = 1;
        var locked = Make<AchIconScr>("Icon1");
        var open = Make<AchIconScr>("Icon2");
        foreach (var icon in new[] { locked, open })
        {
            icon.gameObject.AddComponent<GUITexture>();
            icon.LockIcon = new Texture2D("lock"); icon.shoeivIcon = new Texture2D("shoe");
        }
        locked.shoeivNum = 1; open.shoeivNum = 2;
        var up = Make<AchUp>();
        up.ScrlY = 1;
        up.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
        Engine.Step();
        Assert.Equal(("lock", "shoe"), (locked.GetComponent<GUITexture>().texture.name, open.GetComponent<GUITexture>().texture.name));

        // A tap inside the up button's 100x100 area sets scrolly to its ScrlY of 1, and on the
        // next frame the icons move so the open one sits at y 0.03.
        Input.SetTouches(Tap(new Vector2(50, 50)));
        Engine.Step();
        Assert.Equal(1, AchivMenuScr.scrolly);
        Engine.Step();
        Assert.Equal(0.03f, open.transform.position.y, 3);
        // A touch ending anywhere resets scrolly to 0.
        Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector2(500, 500) });
        Engine.Step();
        Assert.Equal(0, AchivMenuScr.scrolly);
        // The down button sits 200 to 300 px along x; tapping it sets scrolly to 2.
        Make<AchDwn>().gameObject.AddComponent<GUITexture>().pixelInset = new Rect(200, 0, 100, 100);
        Input.SetTouches(Tap(new Vector2(250, 50)));
        Engine.Step();
        Assert.Equal(2, AchivMenuScr.scrolly);
    }

    [Fact]
    public void ScreenButtonsLoadAfterTheClickSound()
    {
        MainCamera();
        Engine.RegisterScene(1, "MainMenu", () => { });
        Engine.RegisterScene(5, "AchievScrn", () => { });
        var levels = Make<BtnLevelSelct>();
        levels.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
        // The click clip lasts 0.5 s; no level has loaded at 0.4 s, and by 0.6 s the achievement
        // scene is loaded.
        levels.gameObject.AddComponent<AudioSource>().clip = new AudioClip("click", 0.5f);
        Engine.Step();
        Input.SetTouches(Tap(new Vector2(50, 50)));
        Engine.Run(0.4f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("AchievScrn", Application.loadedLevelName);

        var back = Make<BtnBacktoMenu>();
        back.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
        back.gameObject.AddComponent<AudioSource>().clip = new AudioClip("click", 0.5f);
        Engine.Step();
        // A tap outside the back button's area loads nothing; one inside it loads the main menu.
        Input.SetTouches(Tap(new Vector2(500, 500)));
        Engine.Run(1f);
        Assert.Equal("AchievScrn", Application.loadedLevelName);
        Input.SetTouches(Tap(new Vector2(5, 5)));
        Engine.Run(1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    /// <summary>
    /// Places a pickup at y 1 with a sound source attached.
    /// </summary>
    static T Pickup<T>() where T : MonoBehaviour
    {
        var pickup = Make<T>();
        pickup.gameObject.AddComponent<AudioSource>();
        pickup.transform.position = new Vector3(0, 1, 0);
        return pickup;
    }

    [Fact]
    public void PickupsGiveMoneyHealthAndCappedAmmo()
    {
        var player = Player(Vector3.zero);
        var cash = Pickup<MoneyPickScr>();
        cash.PrtclPref = Engine.Prefab(new GameObject("Coins"));
        var health = Pickup<PickHealth>();
        health.prtcl = cash.PrtclPref;
        var shoe = Pickup<PickHrsShoe>();
        shoe.prtcl = cash.PrtclPref;
        var gun = Pickup<GunPickScr>();
        gun.GunID = 4;
        SaveLoadScript.gunammod = 2;
        GameInit.Health = 30;
        Engine.Step();

        // No money is collected while riding; on foot a cash pickup gives between 1 and 25.
        CamSrc.PlinCar = true;
        cash.SendMessage("OnTriggerEnter", player);
        Assert.Equal(0, GameInit.Money);
        CamSrc.PlinCar = false;
        cash.SendMessage("OnTriggerEnter", player);
        Assert.InRange(GameInit.Money, 1, 25);
        health.SendMessage("OnTriggerEnter", player);
        gun.SendMessage("OnTriggerEnter", player);
        shoe.SendMessage("OnTriggerEnter", player);
        // The horseshoe pickup moves itself to y -20 when collected.
        Assert.Equal(-20f, shoe.transform.position.y);
        // Health rises from 30 to 70, gun id 4 unlocks gun d and its ammo goes from 2 to 9.
        Assert.Equal((70f, 1, 9), (GameInit.Health, SaveLoadScript.gund, SaveLoadScript.gunammod));
        Engine.Step();
        // Cash is destroyed on the next frame; the health pickup is first moved below y -900 and,
        // like the gun and shoe pickups, is gone within 2.1 s.
        Assert.False(cash);
        Assert.True(health.transform.position.y < -900);
        Engine.Run(2.1f);
        Assert.False(health);
        Assert.False(gun);
        Assert.False(shoe);
    }

    [Fact]
    public void UncollectedPickupsGoAfterTwentySeconds()
    {
        var cash = Pickup<MoneyPickScr>();
        // An uncollected pickup survives 19.9 s and is gone by 20.1 s.
        Engine.Run(19.9f);
        Assert.True(cash);
        Engine.Run(0.2f);
        Assert.False(cash);
    }

    [Fact]
    public void ChestPaysOnShootAndPropsBreakOnAnAttack()
    {
        var player = Player(Vector3.zero);
        var chest = Make<TreChestScript>();
        chest.particle = Engine.Prefab(new GameObject("Dust"));
        chest.OpenTresurePref = Engine.Prefab(new GameObject("OpenChest"));
        chest.giveCash = 150;
        Engine.Step();
        chest.SendMessage("OnTriggerEnter", player);
        Assert.Equal("Press 'Shoot' button\nto open.", GameInit.MsgTxtB);
        // Staying in the trigger without the shoot button does nothing.
        chest.SendMessage("OnTriggerStay", player);
        Assert.Equal(0, GameInit.Money);
        // With shoot pressed, two stays still pay the 150 only once, and the open chest is
        // spawned.
        BtnShoot.stratk = 1;
        chest.SendMessage("OnTriggerStay", player);
        chest.SendMessage("OnTriggerStay", player);
        Assert.Equal((150, "Got $150"), (GameInit.Money, GameInit.MsgTxtB));
        Assert.NotNull(GameObject.Find("OpenChest(Clone)"));

        var barrel = Make<CutScript>();
        barrel.gameObject.AddComponent<AudioSource>();
        var crate = Make<CutScript2>();
        crate.PartPref1 = Engine.Prefab(new GameObject("Planks"));
        crate.ParticlePref = chest.particle;
        var fist = new GameObject("Fist") { tag = "Attack" };
        var stone = new GameObject("Stone");
        Engine.Step();
        // A hit from an object not tagged Attack leaves the barrel without a Rigidbody.
        barrel.SendMessage("OnCollisionEnter", new Collision { gameObject = stone });
        Assert.Null(barrel.GetComponent<Rigidbody>());
        barrel.SendMessage("OnCollisionEnter", new Collision { gameObject = fist });
        crate.SendMessage("OnCollisionEnter", new Collision { gameObject = fist });
        // The fist hit adds a Rigidbody knocked toward negative x and upward; a frame later the
        // barrel script removes itself, and the crate is destroyed and replaced by planks.
        var knocked = barrel.GetComponent<Rigidbody>().velocity;
        Assert.True(knocked.x < 0 && knocked.y > 0);
        Engine.Step();
        Assert.Null(barrel.GetComponent<CutScript>());
        Assert.False(crate);
        Assert.NotNull(GameObject.Find("Planks(Clone)"));
    }

    /// <summary>
    /// Three textures named name0 to name2.
    /// </summary>
    static Texture2D[] Set(string name)
    {
        return new[] { new Texture2D(name + "0"), new Texture2D(name + "1"), new Texture2D(name + "2") };
    }

    [Fact]
    public void ClothesCycleAreSavedAndSkipLockedOutfits()
    {
        // The wardrobe starts inactive so that its enable step runs at SetActive(true), after
        // every field is wired; hat 1 is saved beforehand.
        SaveLoadScript.plhat = 1;
        var player = new GameObject("Player");
        var menu = new GameObject("Wardrobe");
        menu.SetActive(false);
        var clothes = menu.AddComponent<ClothesBtn>();
        menu.AddComponent<AudioSource>();
        clothes.hatsMat = new Material(); clothes.topsMat = new Material(); clothes.pantsMat = new Material();
        clothes.hatsTextures = Set("hat"); clothes.topsTextures = Set("top"); clothes.pantsTextures = Set("pants");
        clothes.sphatsTextures = Set("sphat"); clothes.sptopsTextures = Set("sptop"); clothes.sppantsTextures = Set("sppants");
        clothes.cameraBase = new GameObject("CamBase"); clothes.cameraMain = new GameObject("CamMain");
        clothes.cameraAlt = new GameObject("CamAlt"); clothes.player = player;
        clothes.cameraAlt.SetActive(false);

        // Opening the wardrobe locks controls, swaps to the alternate camera and turns the camera
        // base to 200° and the player to 40°.
        menu.SetActive(true);
        Assert.True(CamSrc.lockCtrls);
        Assert.Equal((false, true), (clothes.cameraMain.activeSelf, clothes.cameraAlt.activeSelf));
        Assert.Equal(200f, clothes.cameraBase.transform.eulerAngles.y, 2);
        Assert.Equal(40f, player.transform.eulerAngles.y, 2);
        // The saved hat index 1 is applied on the next frame.
        Engine.Step();
        Assert.Equal("hat1", clothes.hatsMat.mainTexture.name);

        // Three hat changes wrap through the three hats back to hat1 (1, 2, 0, 1); one change each
        // moves tops and pants from 0 to 1, and all three indexes are saved.
        clothes.ChangeHat(); clothes.ChangeHat(); clothes.ChangeHat();
        clothes.ChangeTops(); clothes.ChangePants();
        Assert.Equal("hat1", clothes.hatsMat.mainTexture.name);
        Assert.Equal((1, 1, 1), (SaveLoadScript.plhat, SaveLoadScript.pltops, SaveLoadScript.plpants));

        // With outfit b unlocked, the first outfit change applies sptop1 and resets the tops index
        // to 0; the next change returns to the plain top0 and hat0.
        SaveLoadScript.outfitb = 1;
        clothes.ChangeOutfit();
        Assert.Equal(("sptop1", 0), (clothes.topsMat.mainTexture.name, SaveLoadScript.pltops));
        clothes.ChangeOutfit();
        Assert.Equal(("top0", "hat0"), (clothes.topsMat.mainTexture.name, clothes.hatsMat.mainTexture.name));

        // The paint script copies the cart's texture to the trunk and then removes itself.
        var cart = Make<Renderer>("Cart");
        var paint = cart.gameObject.AddComponent<CarColourScr>();
        paint.texa = new Texture2D("red"); paint.texb = new Texture2D("blue");
        paint.CarTrunk = Make<Renderer>("Trunk").gameObject;
        Engine.Step();
        Assert.Equal(cart.material.mainTexture, paint.CarTrunk.GetComponent<Renderer>().material.mainTexture);
        Assert.Null(cart.GetComponent<CarColourScr>());

        // Closing unlocks controls, restores the main camera and hides the menu.
        clothes.CloseMe();
        Assert.False(CamSrc.lockCtrls);
        Assert.Equal((true, false, false), (clothes.cameraMain.activeSelf, clothes.cameraAlt.activeSelf, menu.activeSelf));
    }

    [Fact]
    public void AdsShowABannerAndGoOnceNoAdsIsBought()
    {
        var ad = Make<InternAdsScr>();
        ad.myImage = ad.gameObject.AddComponent<Image>();
        ad.adBanners = new[] { new Sprite("a"), new Sprite("b"), new Sprite("c") };
        ad.url = new[] { "http://a.example", "http://b.example", "http://c.example" };
        var store = Make<PurchasesManager>();
        store.adsObject = ad.gameObject;
        // Start-up picks one of the three banners; opening the link uses the URL at the same
        // position as that banner.
        Engine.Step();
        Assert.NotNull(ad.myImage.sprite);
        ad.OpenLink();
        Assert.Equal("http://" + ad.myImage.sprite.name + ".example", Application.openedURL);

        store.GiveCash(500);
        Assert.Equal(500, GameInit.Money);
        // Buying no-ads saves the flag, and the ad object is destroyed on the next frame.
        store.SetX(1);
        Assert.Equal(1, PlayerPrefs.GetInt("noads"));
        Engine.Step();
        Assert.False(ad);

        var link = Make<BtnOpenUrl>();
        link.url = "http://shop.example";
        link.OpenLink();
        Assert.Equal("http://shop.example", Application.openedURL);

        // Once the flag is saved, a new ad object destroys itself at start-up.
        var next = Make<InternAdsScr>();
        next.myImage = next.gameObject.AddComponent<Image>();
        next.adBanners = ad.adBanners;
        Engine.Step();
        Assert.False(next);
    }
}
