/*
 * Exercises the mission scripts (wanted board, boss fight and HUD, quick-draw duel, horse races,
 * train robbery, knife minigame) by building their objects, stepping simulated time and sending
 * trigger and damage messages by name. Each helper wires every field a script reads before the
 * first Engine.Step, so the script's start-up sees a complete scene. Results are read from static
 * fields on GameInit, SaveLoadScript, CamSrc and the mission classes, which the scripts share with
 * each other. Offers follow one path: entering a trigger shows a message and pauses time, and Yes
 * answers it so the script can act on the answer.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Bounties, the duel, races, the train robbery and five finger fillet.</summary>
public class MissionTests : GameTest
{
    /// <summary>
    /// Registers a fresh named object as a prefab; copies made from it are later looked up by the
    /// "Name(Clone)" name that tests pass to GameObject.Find.
    /// </summary>
    static GameObject Prefab(string name) { return Engine.Prefab(new GameObject(name)); }

    /// <summary>
    /// Builds a zone component whose own object carries a trigger BoxCollider and an AudioSource,
    /// so the OnTriggerEnter messages sent by tests and any sound the zone plays have something to
    /// act on.
    /// </summary>
    static T Trigger<T>() where T : MonoBehaviour
    {
        var zone = Make<T>();
        zone.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        zone.gameObject.AddComponent<AudioSource>();
        return zone;
    }

    static void Yes()
    {
        // The prompt must already have paused the game (time scale 0) before it is answered; then
        // the message is hidden, decide is set to 1 (yes) and time resumes, and the second 0.3 s
        // lets the mission script read that answer.
        Engine.Run(0.3f);
        Assert.Equal(0f, Time.timeScale);
        GameInit.ShowMsg = false; GameInit.decide = 1; Time.timeScale = 1;
        Engine.Run(0.3f);
    }

    /// <summary>
    /// Only BossLocations[0] is placed, at (50,0,50), so the test can tell from the boss's position
    /// which location was used; the Step runs the board's start-up, which the duel test shows also
    /// settles any won duel.
    /// </summary>
    WantedStart Board()
    {
        MainCamera();
        var board = Trigger<WantedStart>();
        board.BlipObj = new GameObject("Blip");
        board.RewardPref = Prefab("RewardPopup");
        board.BossA = Prefab("BossA"); board.BossB = Prefab("BossB");
        board.BossLocations = Enumerable.Range(0, 10).Select(i => new GameObject("X" + i)).ToArray();
        board.BossLocations[0].transform.position = new Vector3(50, 0, 50);
        Engine.Step();
        return board;
    }

    [Fact]
    public void BountyIsOfferedAcceptedAndSpawnsItsBoss()
    {
        // The player starts near the board's first position; the board is expected to move to its
        // first-mission spot and its map blip to share that x and z.
        var player = Player(new Vector3(-340, 5, -278));
        var board = Board();
        Assert.Equal(new Vector3(-343.8f, 4.9f, -278.3f), board.transform.position);
        Assert.Equal((-343.8f, -278.3f), (board.BlipObj.transform.position.x, board.BlipObj.transform.position.z));
        board.SendMessage("OnTriggerEnter", player);
        // The first offer names the target and a $300 reward.
        Assert.StartsWith("WANTED 1\nJack McCarty\n \n Reward: $300", GameInit.MsgTxt);
        Yes();
        Assert.True(GameInit.MissionStarted);
        // After accepting, the saved player x is -330 and decide is back to 0.
        Assert.Equal((-330f, 0), (SaveLoadScript.playrposx, GameInit.decide));
        // Only the first boss location is left active, and BossA was spawned at that location's
        // position.
        Assert.Equal(new[] { true, false }, board.BossLocations.Take(2).Select(l => l.activeSelf));
        Assert.Equal(new Vector3(50, 0, 50), GameObject.Find("BossA(Clone)").transform.position);
        Assert.StartsWith("Check your map", GameInit.MsgTxtB);
    }

    [Fact]
    public void BountyIsRefusedWhileWanted()
    {
        var player = Player(Vector3.zero);
        var board = Board();
        // Any Wanted level above 0 makes the board show a hint instead of opening the prompt.
        GameInit.Wanted = 1;
        board.SendMessage("OnTriggerEnter", player);
        Assert.Equal(("Lose your Wanted level\nto interact", false), (GameInit.MsgTxtB, GameInit.ShowMsg));
    }

    [Fact]
    public void AWonDuelPaysAdvancesAndAfterTheTenthUnlocksOnce()
    {
        // Simulates a return from a won duel at mission 3 with $5: start-up adds 700 (5 + 700 =
        // 705), requests an autosave, advances to mission 4 and clears battleWon so the payment is
        // not repeated.
        SaveLoadScript.battleWon = true; SaveLoadScript.actmission = 3; GameInit.Money = 5;
        var board = Board();
        Assert.Equal((705, true, 4, false), (GameInit.Money, GameInit.autosave, SaveLoadScript.actmission, SaveLoadScript.battleWon));
        // tmprewardc holds the 700 just paid; tmpreward holds 800, and the board moves to the
        // position for the new mission.
        Assert.Equal((700, 800), (WantedStart.tmprewardc, WantedStart.tmpreward));
        Assert.Equal(new Vector3(-587.09f, 4.9f, 563.46f), board.transform.position);
        Assert.NotNull(GameObject.Find("RewardPopup(Clone)"));

        Relaunch(null);
        // Winning mission 10 wraps actmission back to 1, sets money to 3000 and unlocks outfit b
        // and gun f with 999 ammo; the outfit unlock is also written to PlayerPrefs.
        SaveLoadScript.battleWon = true; SaveLoadScript.actmission = 10;
        Board();
        Assert.Equal((3000, 1, 1, 1, 999), (GameInit.Money, SaveLoadScript.actmission, SaveLoadScript.outfitb, SaveLoadScript.gunf, SaveLoadScript.gunammof));
        Assert.Equal(1, PlayerPrefs.GetInt("outfitb"));
        Assert.StartsWith("Congratulations!\nAll Wanted", GameInit.MsgTxtB);

        // A second win at mission 10 with gun ammo lowered to 5 must leave the ammo at 5 and show
        // no message, so the unlock happens once, while actmission still wraps to 1.
        SaveLoadScript.battleWon = true; SaveLoadScript.actmission = 10; SaveLoadScript.gunammof = 5; GameInit.MsgTxtB = "";
        Board();
        Assert.Equal((5, "", 1), (SaveLoadScript.gunammof, GameInit.MsgTxtB, SaveLoadScript.actmission));
    }

    /// <summary>
    /// The child objects are created before the prefab is registered and found by name; the
    /// returned component belongs to the object instantiated at (0,0,20), not to the prefab, so
    /// tests act on the live boss.
    /// </summary>
    BossScr Boss(int difficulty)
    {
        var prefab = Prefab("Boss");
        var boss = prefab.AddComponent<BossScr>();
        boss.difficulty = difficulty;
        boss.animationTarget = prefab.AddComponent<Animation>();
        var point = new GameObject("ShootingPointA");
        point.transform.SetParent(prefab.transform);
        foreach (var part in new[] { "Shield", "UpperBody", "WithGun" }) new GameObject(part).transform.SetParent(prefab.transform);
        boss.myShield = prefab.transform.Find("Shield").gameObject;
        boss.CopUpperBody = prefab.transform.Find("UpperBody").gameObject;
        boss.CopWithGun = prefab.transform.Find("WithGun").gameObject;
        Engine.Prefab(prefab);
        boss.DeadMan = Prefab("DeadBoss");
        boss.GunShot = Prefab("Bullet").AddComponent<Rigidbody>();
        boss.enemies = new[] { Prefab("Helper") };
        return ((GameObject)Object.Instantiate(prefab, new Vector3(0, 0, 20), Quaternion.identity)).GetComponent<BossScr>();
    }

    [Fact]
    public void BossCallsHelpersHidesBehindHisShieldAndDiesIntoTheDuel()
    {
        Player(Vector3.zero);
        // The boss acts only with a mission started; mission 4 is the one under test.
        GameInit.MissionStarted = true; SaveLoadScript.actmission = 4;
        var boss = Boss(2);
        // After 0.6 s one helper exists at (35,0,20), 35 units along x from the boss, and the boss
        // has switched to the body holding the gun.
        Engine.Run(0.6f);
        Assert.NotNull(GameObject.Find("Helper(Clone)"));
        Assert.Equal(new Vector3(35, 0, 20), GameObject.Find("Helper(Clone)").transform.position);
        Assert.Equal((true, false), (boss.CopWithGun.activeSelf, boss.CopUpperBody.activeSelf));
        // With four enemies counted, the shield goes up and a 30-point hit is absorbed, leaving
        // enemyDamage at 100.
        GameInit.spawnedEnemies = 4;
        Engine.Run(0.6f);
        Assert.True(boss.myShield.activeSelf);
        boss.SendMessage("OnDamage", 30);
        Engine.Step();
        Assert.Equal(100f, boss.enemyDamage);

        // With no enemies left the shield drops, yet this hit still gives the "defeat the
        // remaining enemies" hint.
        GameInit.spawnedEnemies = 0;
        Engine.Step();
        Assert.False(boss.myShield.activeSelf);
        boss.SendMessage("OnDamage", 30);
        Engine.Step();
        Assert.Equal("Defeat the remaining\n<color=red>enemies</color> first", GameInit.MsgTxtB);
        GameInit.spawnedEnemies = 0;
        // The count is cleared again before the 80-point hit that ends the fight: the duel scene
        // loads and MissionStarted is switched off.
        boss.SendMessage("OnDamage", 80);
        Engine.Step();
        Assert.Equal(("BattleScene", false), (Application.loadedLevelName, GameInit.MissionStarted));
    }

    [Fact]
    public void BossHudShowsTheBarTheHintAndThePaidReward()
    {
        var player = Player(Vector3.zero);
        var bar = Make<BossHealth>();
        bar.gameObject.AddComponent<GUITexture>();
        Make<GUITexture>("healthback").transform.SetParent(bar.transform);
        var area = Trigger<MissionAreaLimit>();
        area.outLimits = new GameObject("OutLimits");
        new GameObject("Canvas");
        var reward = Make<RewardDraw>();
        reward.rewardTxt = Make<Text>();
        WantedStart.tmprewardc = 700;
        // A boss health of 40 is expected to give a bar 80 pixels wide, twice the value, with the
        // bar shown while a mission runs.
        GameInit.MissionStarted = true; GameInit.BossHealthbar = 40;
        Engine.Step();
        Assert.Equal((80f, true), (bar.GetComponent<GUITexture>().pixelInset.width, bar.GetComponent<GUITexture>().enabled));
        Assert.False(area.outLimits.activeSelf);
        // Entering the mission area turns on the boss health display and activates the
        // out-of-limits object.
        area.SendMessage("OnTriggerEnter", player);
        Assert.True(GameInit.showBossHealth && area.outLimits.activeSelf);
        // About four seconds later the cover hint appears; RewardDraw has written the $700 from
        // tmprewardc and destroyed itself, which makes the destroyed reference compare false.
        Engine.Run(4.1f);
        Assert.StartsWith("You can stand behind", GameInit.MsgTxtB);
        Assert.Equal("Reward <color=#FFC300FF>$700</color>", reward.rewardTxt.text);
        Assert.False(reward);
        // Ending the mission hides the health bar on the next frame.
        GameInit.MissionStarted = false;
        Engine.Step();
        Assert.False(bar.GetComponent<GUITexture>().enabled);
    }

    /// <summary>
    /// Set by Duel and read by the duel tests that follow.
    /// </summary>
    BattleControl duel;
    BossBattleScr boss;

    /// <summary>
    /// Builds a full duel scene for the given mission: a controller with a 960x640 screen texture,
    /// a target prefab, swipe hints, hidden failed and tutorial UI, and a boss with material slots
    /// and 4, 7 and 3 clothing textures. The 7.3 s intro brings the duel to move 1, waiting for the
    /// first swipe.
    /// </summary>
    void Duel(int mission)
    {
        SaveLoadScript.actmission = mission;
        duel = Make<BattleControl>();
        duel.gameObject.AddComponent<AudioSource>();
        duel.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 960, 640);
        var target = Prefab("Target");
        target.AddComponent<BattleTarg>();
        target.AddComponent<GUITexture>();
        target.AddComponent<AudioSource>();
        duel.targpref = target;
        duel.helpa = Prefab("SwipeDown"); duel.helpb = Prefab("SwipeUp");
        duel.deadPlayer = Prefab("DeadPlayer"); duel.bloodPrtcl = Prefab("Blood");
        duel.gunBelt = new GameObject("Belt"); duel.gunHand = new GameObject("Hand");
        duel.failedUI = new GameObject("Failed"); duel.failedUI.SetActive(false);
        duel.tutorialObj = new GameObject("Tutorial"); duel.tutorialObj.SetActive(false);
        duel.player = new GameObject("DuelPlayer");
        duel.animationPlayer = duel.player.AddComponent<Animation>();
        duel.cameraMn = MainCamera();
        boss = Make<BossBattleScr>();
        duel.animationBoss = boss.gameObject.AddComponent<Animation>();
        boss.DeadMan = Prefab("DeadBoss"); boss.BloodPref = duel.bloodPrtcl;
        boss.hatsMat = new Material(); boss.topsMat = new Material(); boss.pantsMat = new Material();
        boss.hatsTextures = Enumerable.Range(0, 4).Select(i => new Texture2D("hat" + i)).ToArray();
        boss.topsTextures = Enumerable.Range(0, 7).Select(i => new Texture2D("top" + i)).ToArray();
        boss.pantsTextures = Enumerable.Range(0, 3).Select(i => new Texture2D("pants" + i)).ToArray();
        boss.gunBelt = new GameObject("BossBelt"); boss.gunHand = new GameObject("BossHand");
        Engine.Run(7.3f);
        Assert.Equal(1, BattleControl.moveNum);
    }

    /// <summary>
    /// Holds the named input for exactly one frame and then releases it, so each call counts as one
    /// press.
    /// </summary>
    static void Key(string name) { Input.Press(name); Engine.Step(); Input.Release(name); }

    [Fact]
    public void DuelWonByTappingInTheWindowStaysWon()
    {
        // For mission 2 the boss wears hat1, top1 and pants2.
        Duel(2);
        Assert.Equal(("hat1", "top1", "pants2"), (boss.hatsMat.mainTexture.name, boss.topsMat.mainTexture.name, boss.pantsMat.mainTexture.name));
        // The swipe hint object is expected to be destroyed once the first swipe is made.
        var hint = Make<SwipeHelp>();
        hint.guiswipe = Make<GUITexture>("Swipe").gameObject;
        Engine.Run(0.2f);
        // A down swipe and then an up swipe advance moveNum from 1 to 2 to 3.
        Key("down");
        Assert.Equal(2, BattleControl.moveNum);
        Assert.False(hint);
        Key("up");
        Assert.Equal(3, BattleControl.moveNum);
        var target = Object.FindObjectsOfType(typeof(BattleTarg))[0] as BattleTarg;
        // After 1.4 s the target sits near y = 0.5, inside the tap window; firing then wins at
        // once (moveNum 5, battleWon set), and on the next frame the boss is replaced by its dead
        // version.
        Engine.Run(1.4f);
        Assert.InRange(target.transform.position.y, 0.45f, 0.55f);
        Key("Fire1");
        Assert.Equal((5, true), (BattleControl.moveNum, SaveLoadScript.battleWon));
        Engine.Step();
        Assert.False(boss);
        Assert.NotNull(GameObject.Find("DeadBoss(Clone)"));
        // The target keeps rising past 0.7 without reversing the result: the failed UI stays
        // hidden and the player object survives, and after three more seconds the main map loads.
        Engine.Run(2f);
        Assert.True(target.transform.position.y > 0.7f);
        Assert.Equal((5, false, true), (BattleControl.moveNum, duel.failedUI.activeSelf, (bool)duel.player));
        Engine.Run(3f);
        Assert.Equal("MainMap", Application.loadedLevelName);
    }

    [Fact]
    public void DuelSwipedByTouchButNotTappedIsLost()
    {
        Duel(5);
        // A touch begun at y 300 and moved to 200 counts as the down swipe; moving to 400 counts
        // as the up swipe.
        Input.SetTouches(new Touch { position = new Vector2(400, 300), phase = TouchPhase.Began });
        Engine.Step();
        Input.SetTouches(new Touch { position = new Vector2(400, 200), phase = TouchPhase.Moved });
        Engine.Step();
        Assert.Equal(2, BattleControl.moveNum);
        Input.SetTouches(new Touch { position = new Vector2(400, 400), phase = TouchPhase.Moved });
        Engine.Step();
        Assert.Equal(3, BattleControl.moveNum);
        // Without a tap the duel ends at moveNum 7 with the failed UI shown, the player object
        // destroyed and the boss holding his gun; the main map loads after five more seconds.
        Engine.Run(2f);
        Assert.Equal((7, true, false), (BattleControl.moveNum, duel.failedUI.activeSelf, (bool)duel.player));
        Assert.True(boss.gunHand.activeSelf);
        Engine.Run(5f);
        Assert.Equal("MainMap", Application.loadedLevelName);
    }

    [Fact]
    public void DuelNotSwipedByTwelveSecondsIsLost()
    {
        Duel(3);
        // Duel has already run 7.3 s, so five more seconds (about 12.3 s in all) without a swipe
        // loses the duel at moveNum 7 with no win recorded.
        Engine.Run(5f);
        Assert.Equal(7, BattleControl.moveNum);
        Assert.False(SaveLoadScript.battleWon);
    }

    /// <summary>
    /// Each checkpoint is also registered as a prefab and tagged TargetTag under a course tagged
    /// WayPntTag; all ten race entries share this one course, so every race has two checkpoints
    /// (WpntsNum 2). The timer starts hidden until a race begins.
    /// </summary>
    RaceStart Race()
    {
        MainCamera();
        var race = Trigger<RaceStart>();
        new GameObject("Raceb").transform.SetParent(race.transform);
        race.BlipObj = new GameObject("RaceBlip");
        race.RewardPref = Prefab("RacePopup"); race.fadeScreen = Prefab("Fade");
        var counter = Prefab("Counter");
        counter.AddComponent<RaceCounterScr>(); counter.AddComponent<GUITexture>(); counter.AddComponent<AudioSource>();
        race.CounterPref = counter;
        var course = Prefab("Course");
        course.tag = "WayPntTag";
        for (int i = 0; i < 2; i++)
        {
            var point = new GameObject("Checkpoint" + i) { tag = "TargetTag" };
            point.AddComponent<RacePointScr>().hitPrtcl = race.fadeScreen;
            point.AddComponent<AudioSource>();
            point.transform.SetParent(course.transform);
            Engine.Prefab(point);
        }
        race.Waypints = Enumerable.Repeat(course, 10).ToArray();
        var timer = Make<DrawTime>("Timer");
        timer.gameObject.SetActive(false);
        timer.timeText = Make<Text>(); timer.timerBar = Make<Image>();
        race.TimerPref = timer.gameObject;
        Engine.Step();
        return race;
    }

    [Fact]
    public void RaceOnAHorseCountsDownAndPaysForEveryCheckpoint()
    {
        var player = Player(Vector3.zero);
        var race = Race();
        race.SendMessage("OnTriggerEnter", player);
        // Off a horse the race refuses with a hint and no prompt.
        Assert.Equal(("You need a horse\nto start this race event", false), (GameInit.MsgTxtB, GameInit.ShowMsg));
        // PlinCar set counts as riding a horse for the race check.
        CamSrc.PlinCar = true;
        race.SendMessage("OnTriggerEnter", player);
        Assert.StartsWith("HORSE RACE 1\n \n Reward: $300", GameInit.MsgTxt);
        // Accepting starts the race, locks controls and moves the player to the start at (-772,
        // 5.2, -240).
        Yes();
        Assert.True(GameInit.RaceStarted && CamSrc.lockCtrls);
        Assert.Equal(new Vector3(-772, 5.2f, -240), player.transform.position);
        Assert.Equal(2, RaceStart.WpntsNum);
        // The countdown releases controls within 4.5 s; the timer shows two checkpoints and a bar
        // between 0.9 and 0.99 full, just after it started.
        Engine.Run(4.5f);
        Assert.False(CamSrc.lockCtrls);
        var timer = race.TimerPref.GetComponent<DrawTime>();
        Assert.Equal("Checkpoints: 2", timer.timeText.text);
        Assert.InRange(timer.timerBar.fillAmount, 0.9f, 0.99f);
        Engine.Run(1f);
        Assert.False(GameObject.Find("Counter(Clone)"));

        // Hitting both checkpoints finishes race 1: $300 is paid, actrace becomes 2, the race
        // stops, an unlock message is shown and the start trigger moves to the next race's spot.
        foreach (var point in Object.FindObjectsOfType(typeof(RacePointScr))) ((RacePointScr)point).SendMessage("OnTriggerEnter", player);
        Engine.Step();
        Assert.Equal((300, 2, false), (GameInit.Money, SaveLoadScript.actrace, GameInit.RaceStarted));
        Assert.Equal("A new race has\nbeen unlocked", GameInit.MsgTxtB);
        Assert.Equal(new Vector3(-345, 4.36f, -179), race.transform.position);
    }

    [Fact]
    public void RaceEndsWhenTimeIsUpAndTheTenthUnlocksTheOutfit()
    {
        var player = Player(Vector3.zero);
        CamSrc.PlinCar = true;
        var race = Race();
        race.SendMessage("OnTriggerEnter", player);
        Yes();
        // With no checkpoints hit, the race times out by 34 s: no money, race stopped and timer
        // hidden.
        Engine.Run(34f);
        Assert.Equal(("Time's up!", false, 0), (GameInit.MsgTxtB, GameInit.RaceStarted, GameInit.Money));
        Assert.False(race.TimerPref.activeSelf);

        // Sets up race 10 and asks the start trigger to refresh; the exit then re-enter pair
        // re-arms the trigger before the offer.
        SaveLoadScript.actrace = 10;
        RaceStart.refresh = true;
        Engine.Step();
        race.SendMessage("OnTriggerExit", player);
        race.SendMessage("OnTriggerEnter", player);
        Yes();
        Engine.Run(0.5f);
        // Finishing race 10 sets money to 3000, unlocks outfit a and wraps actrace to 1.
        foreach (var point in Object.FindObjectsOfType(typeof(RacePointScr))) ((RacePointScr)point).SendMessage("OnTriggerEnter", player);
        Engine.Step();
        Assert.Equal((3000, 1, 1), (GameInit.Money, SaveLoadScript.outfita, SaveLoadScript.actrace));
        Assert.StartsWith("Congratulations!\nAll horse races", GameInit.MsgTxtB);
    }

    [Fact]
    public void ArrowPointsAtACheckpointUntilItIsGone()
    {
        // The checkpoint at (30,0,0) is nearer than the one at (0,0,-60); once updarw is set the
        // arrow shows and turns to a yaw of 90°, toward +x.
        var arrow = Make<Renderer>("Arrow").gameObject.AddComponent<ArrowScr>();
        var point = new GameObject("Point") { tag = "TargetTag" };
        point.transform.position = new Vector3(30, 0, 0);
        new GameObject("Far") { tag = "TargetTag" }.transform.position = new Vector3(0, 0, -60);
        // The first step runs the arrow's start-up; the update flag is raised only after it.
        Engine.Step();
        ArrowScr.updarw = true;
        Engine.Step();
        Assert.True(arrow.GetComponent<Renderer>().enabled);
        Assert.Equal(90f, arrow.transform.eulerAngles.y, 1);
        // Two steps are given after the destroy before the arrow is expected to hide.
        Object.Destroy(point);
        Engine.Step(); Engine.Step();
        Assert.False(arrow.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void TrainRobberyOpensTheExitWhenTheEnemiesAreGoneAndPaysOnce()
    {
        var player = Player(new Vector3(5, 1, 5));
        MainCamera();
        var train = Trigger<TrainManager>();
        train.exitDoor = new GameObject("Exit");
        train.DoorLocation = new GameObject("Wagon");
        train.DoorLocation.transform.position = new Vector3(200, 3, 0);
        train.enemySpawner = Prefab("Spawner"); train.fadeScreen = Prefab("Fade"); train.RewardPref = Prefab("Popup");
        train.tmpflag = new GameObject("Flag");
        Engine.Step();
        train.SendMessage("OnTriggerEnter", player);
        Assert.StartsWith("TRAIN ROBBERY", GameInit.MsgTxt);
        Yes();
        // Accepting records player x 15, locks controls and keeps the exit closed; the player is
        // moved to the wagon position and the enemy spawner is instantiated.
        Assert.Equal((15f, true, false), (SaveLoadScript.playrposx, CamSrc.lockCtrls, train.exitDoor.activeSelf));
        Assert.Equal(new Vector3(200, 3, 0), player.transform.position);
        Assert.NotNull(GameObject.Find("Spawner(Clone)"));
        // While two enemies remain, the robbery counts as started but the exit stays shut; a count
        // of zero opens it on the next frame.
        GameInit.spawnedEnemies = 2;
        Engine.Run(4f);
        Assert.True(TrainManager.missionStarted);
        Assert.False(train.exitDoor.activeSelf);
        GameInit.spawnedEnemies = 0;
        Engine.Step();
        Assert.True(train.exitDoor.activeSelf);

        // The player goes inside the train and then reaches the finish trigger, which after 1.1 s
        // pays $500 and ends the robbery.
        var inside = Trigger<InterriorTrigger>();
        inside.interriorObj = new GameObject("TrainInside");
        inside.SendMessage("OnTriggerEnter", player);
        Engine.Run(1f);
        var exit = Trigger<SideMissionFinish>();
        exit.DoorLocation = new GameObject("Outside"); exit.fadeScreen = train.fadeScreen;
        exit.SendMessage("OnTriggerEnter", player);
        Engine.Run(1.1f);
        Assert.Equal((500, false), (GameInit.Money, TrainManager.missionStarted));
        // Raising missionSuccess again must not pay a second time; money stays at 500.
        TrainManager.missionSuccess = true;
        Engine.Step();
        Assert.Equal(500, GameInit.Money);
    }

    [Fact]
    public void FingerFilletTableSavesTheReturnPointAndLoadsTheMinigame()
    {
        var player = Player(Vector3.zero);
        MainCamera();
        var table = Trigger<FingersGameEnter>();
        table.tmpflag = new GameObject("Flag");
        // The table sits at (10,1,20); the saved return point is x 10 and z 18.
        table.transform.position = new Vector3(10, 1, 20);
        Engine.Step();
        // A running mission blocks the table with a hint.
        GameInit.MissionStarted = true;
        table.SendMessage("OnTriggerEnter", player);
        Assert.Equal("Can't access\nduring a mission", GameInit.MsgTxtB);
        GameInit.MissionStarted = false;
        table.SendMessage("OnTriggerEnter", player);
        Assert.Equal("\nPlay 5 Finger Fillet\nmini-game?", GameInit.MsgTxt);
        Yes();
        // Accepting stores the return point and loads the minigame scene.
        Assert.Equal((10f, 18f, "MinigameScene"), (SaveLoadScript.playrposx, SaveLoadScript.playrposz, Application.loadedLevelName));
    }

    /// <summary>
    /// Builds the minigame with ten knife positions, six buttons and all panels hidden, and gives
    /// the player $100.
    /// </summary>
    FingersMinigame Minigame()
    {
        var game = Make<FingersMinigame>();
        game.gameObject.AddComponent<AudioSource>();
        game.knifeObj = new GameObject("Knife");
        game.hitPositions = Enumerable.Range(0, 10).Select(i => new Vector3(i, 0, 0)).ToArray();
        game.buttons = Enumerable.Range(0, 6).Select(i => new GameObject("Button" + i)).ToArray();
        game.bloodPrtcl = Prefab("Blood");
        game.noMoney = new GameObject("NoMoney");
        game.clockUi = Make<Image>(); game.moneyUi = Make<Text>(); game.rewardTxt = Make<Text>();
        game.panelMain = new GameObject("Main"); game.panelBet = new GameObject("Bet");
        game.panelFail = new GameObject("Fail"); game.panelWin = new GameObject("Win"); game.readyText = new GameObject("Ready");
        foreach (var panel in new[] { game.panelMain, game.panelBet, game.panelFail, game.panelWin }) panel.SetActive(false);
        GameInit.Money = 100;
        // The bet panel must still be hidden at 3.6 s and shown by 3.9 s, with the money readout
        // at "$100".
        Engine.Run(3.6f);
        Assert.False(game.panelBet.activeSelf);
        Engine.Run(0.3f);
        Assert.Equal((true, "$100"), (game.panelBet.activeSelf, game.moneyUi.text));
        return game;
    }

    [Fact]
    public void FingerFilletPaysAfterThirtyBeatsTappedInTime()
    {
        var game = Minigame();
        // Bet C is refused with the $100 held and the no-money notice is shown, then hidden again
        // within 2.1 s.
        game.PlaceBetC();
        Assert.True(game.noMoney.activeSelf);
        Engine.Run(2.1f);
        Assert.False(game.noMoney.activeSelf);
        // Bet A takes $20 (100 to 80), and the saved money is updated to match.
        game.PlaceBetA();
        Assert.Equal((80, 80), (GameInit.Money, SaveLoadScript.plmney));
        Engine.Run(3.1f);
        Assert.True(game.panelMain.activeSelf);
        // One successful tap per frame, capped at 2000 frames, until the win panel shows; the
        // result is $140 with the reward text "$40" and no failure.
        for (int i = 0; i < 2000 && !game.panelWin.activeSelf; i++) { game.SuccessTap(); Engine.Step(); }
        Assert.Equal((140, "Reward: $40", false), (GameInit.Money, game.rewardTxt.text, game.panelFail.activeSelf));
    }

    [Fact]
    public void FingerFilletFailsOnAMissedBeatAndRetryReloads()
    {
        // Scenes are registered by index so Retry can reload 6 and QuitMinigame can load
        // LoadingScene.
        Engine.RegisterScene(6, "MinigameScene", () => { });
        Engine.RegisterScene(2, "LoadingScene", () => { });
        Engine.LoadScene(6);
        var game = Minigame();
        game.PlaceBetB();
        Engine.Run(3.1f);
        // Bet B takes $50; a single tap followed by two idle seconds misses a beat, failing the
        // round with the money still at 50 and blood spawned.
        game.SuccessTap();
        Engine.Run(2f);
        Assert.Equal((true, false, 50), (game.panelFail.activeSelf, game.panelMain.activeSelf, GameInit.Money));
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        // Retry reloads the current scene, which destroys the minigame object.
        game.Retry();
        Engine.Step();
        Assert.Equal(6, Application.loadedLevel);
        Assert.False(game);
        // A fresh minigame is built in the reloaded scene so QuitMinigame can be checked.
        Minigame().QuitMinigame();
        Engine.Step();
        Assert.Equal("LoadingScene", Application.loadedLevelName);
    }
}
