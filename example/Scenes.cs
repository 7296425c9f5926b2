/*
 * Builds each scene of the game's start in code when the engine loads its index, wiring the game's
 * components together through their public fields. Register maps the five indices and names to
 * builders; the loading and intro scenes hold only a TempScene whose sceneNo is the main map
 * index. The builders keep the objects the example presses or reads in static fields, which are
 * overwritten each time their scene is built again. Objects passed through Prefab leave the scene
 * list, so they are only copied, never updated or found.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the scenes that the game's start passes through, built in code from the game's
/// real classes, with blank placeholders for art and sound.
/// </summary>
public static class Scenes
{
    public const int Logo = 0, MainMenu = 1, LoadingScene = 2, SceneIntro = 3, MainMap = 4;

    /// <summary>
    /// These refer to the last build's objects; once another scene loads, the engine has destroyed
    /// them, so they compare equal to null until their scene is built again.
    /// </summary>
    public static MenuController NewGameButton, ContinueButton;
    public static GameInit Game;
    public static CharacterController Player;
    public static Joystick Stick;
    public static SavePoint SavePoint;
    public static BtnYesNoScr YesButton;
    public static GUIText DialogText, MessageText;

    public static void Register()
    {
        Engine.RegisterScene(Logo, "Logo", BuildLogo);
        Engine.RegisterScene(MainMenu, "MainMenu", BuildMainMenu);
        Engine.RegisterScene(LoadingScene, "LoadingScene", () => Make<TempScene>("Loading").sceneNo = MainMap);
        Engine.RegisterScene(SceneIntro, "SceneIntro", () => Make<TempScene>("Intro").sceneNo = MainMap);
        Engine.RegisterScene(MainMap, "MainMap", BuildMainMap);
    }

    /// <summary>
    /// Returns the added component rather than the object, so one call names the object, optionally
    /// parents it and hands back the typed component to set up.
    /// </summary>
    public static T Make<T>(string name, GameObject parent = null) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go.AddComponent<T>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static void BuildLogo()
    {
        Make<LogoScreen>("LogoScreen").Logo = Make<Image>("Logo");
    }

    static void BuildMainMenu()
    {
        // Placing SaveLoadScript in the menu scene makes its Start reread prefs on every visit to
        // the menu, which is how the example's Continue sees the save made in the main map.
        Make<SaveLoadScript>("SaveLoad");
        var cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        var clickDisabler = new GameObject("ClickDisabler");
        var msg = new GameObject("NewGameConfirm");
        clickDisabler.SetActive(false);
        msg.SetActive(false);
        NewGameButton = MenuButton("NewGame", 1, msg, clickDisabler);
        ContinueButton = MenuButton("Continue", 2, msg, clickDisabler);
        var music = Make<BtnMusic>("BtnMusic");
        music.gameObject.AddComponent<AudioSource>();
        music.mscText = Make<Text>("MusicLabel");
        music.musicSource = Make<AudioSource>("Music").gameObject;
    }

    static MenuController MenuButton(string name, int id, GameObject msg, GameObject clickDisabler)
    {
        var button = Make<MenuController>(name);
        button.MenuId = id;
        button.msgUI = msg;
        button.clickDisabler = clickDisabler;
        button.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        button.gameObject.AddComponent<AudioSource>().clip = new AudioClip("click", 0.3f);
        return button;
    }

    static GameObject Prefab(string name)
    {
        return Engine.Prefab(new GameObject(name));
    }

    static Rigidbody Shot(string name)
    {
        var shot = Prefab(name);
        return shot.AddComponent<Rigidbody>();
    }

    static void BuildMainMap()
    {
        // A box 1 unit tall centred at y -0.5 has its top face at y 0, the floor the player stands
        // on, and spans 2000 units on x and z.
        var ground = Make<BoxCollider>("Ground");
        ground.size = new Vector3(2000, 1, 2000);
        ground.transform.position = new Vector3(0, -0.5f, 0);

        Stick = Make<Joystick>("Joystick");
        Stick.tag = "Joystick";
        Stick.touchPad = true;
        // Adding a RectTransform replaces the joystick's own Transform; with the position at (150,
        // 150) and a rect from -100 to 100 on each axis, the example's touch at the centre and its
        // touch 80 units above both fall within the rect's extent.
        Stick.ButtonBG_TouchPad = Stick.gameObject.AddComponent<RectTransform>();
        Stick.ButtonBG_TouchPad.position = new Vector3(150, 150, 0);
        Stick.ButtonBG_TouchPad.rect = new Rect(-100, -100, 200, 200);
        var knob = new GameObject("Knob");
        Stick.button = knob.AddComponent<RectTransform>();
        Stick.button.rect = new Rect(-25, -25, 50, 50);

        Player = Make<CharacterController>("Player");
        var player = Player.gameObject;
        player.tag = "Player";
        Player.height = 3;
        // Centre 0.75 above a pivot at y 0.75 puts the capsule's middle at 1.5; with height 3 its
        // bottom is at 1.5 - 1.5 = 0, on the ground's top face.
        Player.center = new Vector3(0, 0.75f, 0);
        player.transform.position = new Vector3(0, 0.75f, 0);
        player.AddComponent<AudioSource>();
        var control = player.AddComponent<CameraRelativeControl2>();
        control.moveJoystick = Stick;
        control.jumpSpeed = 16;
        var anim = player.AddComponent<AnimationController>();
        anim.animationTarget = player.AddComponent<Animation>();
        foreach (var child in new[] { "Shadow", "ShootingPoint", "ShootingPointB", "ShootingPointC", "ShootingBomb" })
            Child(player, child).transform.localPosition = new Vector3(0, 1.5f, 0.5f);
        anim.PlUpperBody = Child(player, "UpperBody");
        anim.gunsBelt = Child(player, "GunsBelt");
        anim.PlGun = Child(player, "Gun");
        anim.PlGunUzi = Child(player, "GunUzi");
        anim.PlGunAk = Child(player, "GunAk");
        anim.PlGunB = Child(player, "GunB");
        anim.PlGunC = Child(player, "GunC");
        anim.BloodPrtcl = Prefab("Blood");
        anim.Bullethole = Prefab("Bullethole");
        anim.ShotPrtclPrf = Prefab("ShotParticle");
        anim.targetCrossPref = Prefab("TargetCross");
        // Clone copies the tag, so every copy Instantiate makes of these prefabs carries it.
        anim.targetCrossPref.tag = "TargetCross";
        anim.deadPref = Prefab("DeadPlayer");
        // The dead-player prefab uses the Player tag too, so its copies also match Player tag
        // lookups.
        anim.deadPref.tag = "Player";
        anim.GunshotA = Shot("GunshotA");
        anim.GunshotB = Shot("GunshotB");
        anim.GunshotC = Shot("GunshotC");
        anim.GunshotD = Shot("GunshotD");
        anim.GunshotE = Shot("GunshotE");
        anim.TntPref = Shot("Dynamite");
        anim.TntPref.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.6f);
        var blast = Prefab("Blast");
        blast.tag = "ExplosionTag";
        blast.AddComponent<explosionScr>();
        blast.AddComponent<BoxCollider>().isTrigger = true;
        // Clone remaps only references inside the copied hierarchy, so every dynamite copy keeps
        // pointing at this one blast prefab.
        anim.TntPref.gameObject.AddComponent<BombScr>().eplprtcl = blast;

        var pivot = Make<Camera>("CameraPivot");
        // The menu's MainCamera was destroyed when this scene loaded, so this pivot is the only
        // object with the tag here.
        pivot.tag = "MainCamera";
        pivot.gameObject.AddComponent<CamSrc>();
        Child(pivot.gameObject, "CameraOffset");

        Game = Make<GameInit>("GameInit");
        Game.gameObject.AddComponent<AudioSource>();
        Game.helpUi = new GameObject("Help");
        // Help starts hidden; the example reads its activeSelf after New Game and after Continue
        // to see whether the game showed it.
        Game.helpUi.SetActive(false);
        Game.diedUi = new GameObject("DiedUi");
        Game.diedUi.SetActive(false);
        Game.healthBar = Make<Image>("HealthBar");
        Game.jumpButton = new GameObject("JumpButton");
        Game.ShootButton = new GameObject("ShootButton");
        Game.HorseRunButton = new GameObject("HorseRunButton");
        Game.bossHealthUi = new GameObject("BossHealth");
        Game.bossHealthBar = Make<Image>("BossHealthBar");
        Game.wantedMapBlip = new GameObject("WantedBlip");
        Game.WeaponsMenu = new GameObject("WeaponsMenu");
        Game.WeaponsMenu.SetActive(false);
        Game.YesNoMsg = new GameObject("YesNoMsg");
        Game.YesNoTxt = Make<Text>("YesNoText");
        Game.hatsMat = new Material();
        Game.topsMat = new Material();
        Game.pantsMat = new Material();
        Game.hatsTextures = Textures("hat", 3);
        Game.topsTextures = Textures("top", 3);
        Game.pantsTextures = Textures("pants", 3);

        var dialog = Make<ShowDecideBg>("DecideBg");
        dialog.gameObject.AddComponent<GUITexture>();
        // The name DrawTxt is used under both DecideBg and Message, so a name-only GameObject.Find
        // returns whichever comes first in the scene list, while a path such as Message/DrawTxt
        // picks one.
        DialogText = Make<GUIText>("DrawTxt", dialog.gameObject);
        Make<GUIText>("DrawTxtShd", dialog.gameObject);
        YesButton = Make<BtnYesNoScr>("BtnYes");
        YesButton.gameObject.AddComponent<GUITexture>();
        var message = Make<ShowMessage>("Message");
        message.gameObject.AddComponent<GUITexture>();
        MessageText = Make<GUIText>("DrawTxt", message.gameObject);

        SavePoint = Make<SavePoint>("SavePoint");
        // Placed 12 units along z from the player's start; the example walks until it is within
        // 1.5 units of this point.
        SavePoint.transform.position = new Vector3(0, 0, 12);
        SavePoint.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        SavePoint.tmpflag = Child(SavePoint.gameObject, "Flag");
    }

    static Texture2D[] Textures(string name, int count)
    {
        var textures = new Texture2D[count];
        for (int i = 0; i < count; i++) textures[i] = new Texture2D(name + i);
        return textures;
    }
}
