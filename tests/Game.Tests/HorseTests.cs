/*
 * Builds a horse prefab with the parts the horse scripts look up by name, calls it beside the
 * player on the main map, then mounts and dismounts it through the ride button and checks tags,
 * camera flags, buttons and sound. A last test drives the wild-horse spawner directly. CallHorse
 * and Ride are shared by the first three tests, and the same Ride call mounts or dismounts
 * depending on the state it finds.
 */
using UnityEngine;
using Xunit;

/// <summary>Calling, mounting, riding and leaving a horse, and the horse spawners.</summary>
public class HorseTests : GameTest
{
    /// <summary>
    /// PlCarExit sits 3 units along the horse's local x and is turned 90 degrees about y; the first
    /// test expects dismounting to put the player there with that heading. Controller and follower
    /// are given the same Animation.
    /// </summary>
    static GameObject HorsePrefab(string name)
    {
        var horse = new GameObject(name) { tag = "HorseTag" };
        var body = horse.AddComponent<CharacterController>();
        var control = horse.AddComponent<HorseController>();
        horse.AddComponent<CameraRelativeHorse>().enabled = false;
        var follow = horse.AddComponent<HorseTmpFollow>();
        follow.enabled = false;
        control.animationTarget = follow.animationTarget = horse.AddComponent<Animation>();
        horse.AddComponent<AudioSource>();
        foreach (var part in new[] { "Shadow", "PlCarExit", "PlCarExitB", "Rider" }) new GameObject(part).transform.SetParent(horse.transform);
        horse.transform.Find("PlCarExit").localPosition = new Vector3(3, 0, 0);
        horse.transform.Find("PlCarExit").localEulerAngles = new Vector3(0, 90, 0);
        horse.transform.Find("PlCarExitB").localPosition = new Vector3(-3, 0, 0);
        control.PlUpperBody = horse.transform.Find("Rider").gameObject;
        control.TmpPlrEnter = Engine.Prefab(new GameObject("Mounting"));
        control.TmpPlrExit = Engine.Prefab(new GameObject("Dismounting"));
        control.WalkSnd = new AudioClip("walk", 1); control.RunSnd = new AudioClip("gallop", 1);
        return Engine.Prefab(horse);
    }

    /// <summary>
    /// newGame is cleared before the main map loads, the two prefabs are set after it, and one
    /// frame runs before CallHorse(0); the first test expects index 0 to give a clone of tmpHorse
    /// 20 units along x from the player.
    /// </summary>
    static GameObject CallHorse()
    {
        SaveLoadScript.newGame = false;
        Scenes.Register();
        Engine.LoadScene(Scenes.MainMap);
        Scenes.Game.tmpHorse = HorsePrefab("Horse");
        Scenes.Game.unicornHorse = HorsePrefab("Horse2");
        Engine.Step();
        Scenes.Game.CallHorse(0);
        return GameInit.activeHorse;
    }

    /// <summary>
    /// Each call runs 0.8 s so the mount or dismount has finished before the test reads its result.
    /// </summary>
    static void Ride() { Make<BtnRide>().DoRide(); Engine.Run(0.8f); }

    [Fact]
    public void CalledHorseRunsToThePlayerWhoRidesItAndGetsOff()
    {
        var horse = CallHorse();
        var player = Scenes.Player.gameObject;
        Assert.Equal("Horse(Clone)", horse.name);
        Assert.Equal(20f, horse.transform.position.x - player.transform.position.x, 1);
        // After 2 s the horse must have stopped following, between 7 and 8.1 units from the player
        // and playing its idle clip.
        Engine.Run(2f);
        Assert.False(horse.GetComponent<HorseTmpFollow>().enabled);
        Assert.InRange(Vector3.Distance(horse.transform.position, player.transform.position), 7f, 8.1f);
        Assert.True(horse.GetComponent<Animation>().IsPlaying("ridle001"));

        // Two units behind the horse in z puts the player close enough for the ride button to
        // mount it.
        player.transform.position = horse.transform.position + new Vector3(0, 0, -2);
        Ride();
        Assert.Equal(("Player", "Untagged", false), (horse.tag, player.tag, player.activeSelf));
        Assert.Equal((true, false, true), (CamSrc.PlinCar, CamSrc.lockCtrls, horse.GetComponent<CameraRelativeHorse>().enabled));
        Assert.Equal(horse.transform, CamSrc.whoToLookAt);

        var start = horse.transform.position;
        var pad = Scenes.Stick.ButtonBG_TouchPad.position;
        // One Began touch on the pad, then 75 frames with the finger held 100 pixels above it,
        // pushes the stick forward; the horse must cover more than 20 units at a gallop and carry
        // the hidden player within 1 unit of it.
        Input.SetTouches(new Touch { fingerId = 1, position = pad, phase = TouchPhase.Began });
        Engine.Step();
        for (int i = 0; i < 75; i++) { Input.SetTouches(new Touch { fingerId = 1, position = pad + new Vector3(0, 100, 0), phase = TouchPhase.Moved }); Engine.Step(); }
        Assert.True(Vector3.Distance(start, horse.transform.position) > 20);
        Assert.Equal("gallop", horse.GetComponent<AudioSource>().clip.name);
        Assert.True(horse.GetComponent<AudioSource>().isPlaying);
        Assert.InRange(horse.GetComponent<AudioSource>().pitch, 1f, 1.5f);
        Assert.True(Vector3.Distance(horse.transform.position, player.transform.position) < 1);
        Engine.Run(1f);

        // With a race waypoint count of 1 the ride button must not dismount; only at 0 does the
        // second Ride get the player off.
        RaceStart.WpntsNum = 1;
        Ride();
        Assert.True(CamSrc.PlinCar);
        RaceStart.WpntsNum = 0;
        Ride();
        Assert.Equal(("HorseTag", "Player", true, false), (horse.tag, player.tag, player.activeSelf, CamSrc.PlinCar));
        // The exit point is PlCarExit's local offset (3, 0, 0) taken to world space. Heading is
        // compared to one decimal place, and the modulo wraps the sum: a horse yaw of 300 gives
        // (300 + 90) % 360 = 30.
        var exit = horse.transform.TransformPoint(new Vector3(3, 0, 0));
        Assert.Equal((exit.x, exit.z), (player.transform.position.x, player.transform.position.z));
        Assert.Equal((horse.transform.eulerAngles.y + 90) % 360, player.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void AHorseBesideTheRiddenOneStaysIdleWhenThePlayerGetsOff()
    {
        var idle = CallHorse();
        Engine.Run(2f);
        // The copy stands 2.5 units behind the called horse and the player 2 units behind the
        // copy, so 4.5 units from the first horse; only the copy may be mounted, and both must be
        // HorseTag again after getting off.
        var horse = (GameObject)Object.Instantiate(idle, idle.transform.position + new Vector3(0, 0, -2.5f), Quaternion.identity);
        Scenes.Player.transform.position = horse.transform.position + new Vector3(0, 0, -2);
        Ride();
        Assert.Equal(("Player", "HorseTag"), (horse.tag, idle.tag));
        Ride();
        Assert.Equal(("HorseTag", "HorseTag", "Player", true), (horse.tag, idle.tag, Scenes.Player.tag, horse.activeSelf));
    }

    [Fact]
    public void DyingOnAHorseDismountsAndTheRidingButtonsSwap()
    {
        var horse = CallHorse();
        Scenes.Player.transform.position = horse.transform.position + new Vector3(0, 0, -2);
        var onHorse = Make<InCarShowGui>();
        onHorse.guiB = new GameObject("HorseButtons");
        var onFoot = Make<OnFootShowScr>();
        // All seven on-foot slots share one object, so checking guiA covers them all.
        onFoot.guiA = onFoot.guiB = onFoot.guiC = onFoot.guiD = onFoot.guiE = onFoot.guiF = onFoot.guiG = new GameObject("FootButtons");
        Engine.Step();
        Assert.Equal((false, true), (onHorse.guiB.activeSelf, onFoot.guiA.activeSelf));
        Ride();
        Assert.Equal((true, false), (onHorse.guiB.activeSelf, onFoot.guiA.activeSelf));
        Assert.Equal((false, true), (Scenes.Game.jumpButton.activeSelf, Scenes.Game.HorseRunButton.activeSelf));
        // Zero health while riding must dismount within 0.8 s and swap the button sets back.
        GameInit.Health = 0;
        Engine.Run(0.8f);
        Assert.Equal(("Player", false), (Scenes.Player.tag, CamSrc.PlinCar));
        Assert.Equal((false, true), (onHorse.guiB.activeSelf, onFoot.guiA.activeSelf));
    }

    [Fact]
    public void SpawnersPlaceHorsesOnlyWhereClearAndColourThem()
    {
        MainCamera().transform.position = new Vector3(0, 0, -100);
        var player = Player(Vector3.zero);
        var spawner = Make<SpawnHorses>();
        spawner.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        var horse = new GameObject("WildHorse");
        horse.AddComponent<Renderer>();
        var color = horse.AddComponent<HorseColor>();
        color.texa = new Texture2D("bay"); color.texb = new Texture2D("black"); color.texc = new Texture2D("white");
        spawner.spawnobject = Engine.Prefab(horse);
        // A collider 1.2 units from the spawner blocks the spot: the first trigger spawns nothing
        // yet disables the spawner's collider.
        var rock = Make<BoxCollider>("Rock");
        rock.transform.position = new Vector3(1.2f, 0, 0);
        Engine.Step();
        spawner.SendMessage("OnTriggerEnter", player);
        Assert.Null(GameObject.Find("WildHorse(Clone)"));
        Assert.False(spawner.GetComponent<Collider>().enabled);
        // Once the rock is gone and 30.1 s have passed, the same trigger spawns a horse; a frame
        // later its texture is one of the three and its HorseColor is gone.
        Object.Destroy(rock.gameObject);
        Engine.Run(30.1f);
        spawner.SendMessage("OnTriggerEnter", player);
        var wild = GameObject.Find("WildHorse(Clone)");
        Engine.Step();
        Assert.Contains(wild.GetComponent<Renderer>().material.mainTexture.name, new[] { "bay", "black", "white" });
        Assert.Null(wild.GetComponent<HorseColor>());
    }
}
