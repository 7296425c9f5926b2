/*
 * Exercises movement, combat and camera scripts by building either the main map or bare objects,
 * feeding them simulated touches, axes and button presses, and advancing the engine with single
 * Steps or timed Runs before asserting positions, counters and angles. Much of the state under
 * test lives in static fields such as CamSrc, SaveLoadScript, GameInit and
 * AnimationController.mytarget. Each test therefore sets those fields before it steps, because the
 * scripts read them on the next frame. MainMap and AimForward prepare the loaded map, while Enemy,
 * Bandit, Finger and Drag build the objects and touches the tests feed in.
 */
using UnityEngine;
using Xunit;

/// <summary>Walking and jumping, player combat, the camera.</summary>
public class WorldTests : GameTest
{
    /// <summary>
    /// Clears newGame before scenes are registered and loaded, then advances one frame so the
    /// loaded objects exist before tests read Scenes members.
    /// </summary>
    static void MainMap()
    {
        SaveLoadScript.newGame = false;
        Scenes.Register();
        Engine.LoadScene(Scenes.MainMap);
        Engine.Step();
    }

    static Touch Finger(Vector3 at, TouchPhase phase = TouchPhase.Moved)
    {
        // Every Finger touch carries fingerId 1, so repeated calls continue one finger. Only the
        // first call of a gesture needs Began.
        return new Touch { fingerId = 1, position = at, phase = phase };
    }

    [Fact]
    public void JoystickWalksThePlayerAwayFromTheCameraAndJumpsOnlyWhenGrounded()
    {
        MainMap();
        var player = Scenes.Player.transform;
        var pad = Scenes.Stick.ButtonBG_TouchPad.position;
        // The finger starts on the pad centre and is then held 50 pixels above it for 50 frames.
        // That offset is expected to read as stick axes (0, 0.5).
        Input.SetTouches(Finger(pad, TouchPhase.Began));
        Engine.Step();
        for (int i = 0; i < 50; i++) { Input.SetTouches(Finger(pad + new Vector3(0, 50, 0))); Engine.Step(); }
        Assert.Equal((0f, 0.5f), (Scenes.Stick.position.x, Scenes.Stick.position.y));
        // Fifty frames of half deflection are expected to carry the player 2.3 to 2.6 units along
        // +z, still grounded at height 0.75.
        Assert.InRange(player.position.z, 2.3f, 2.6f);
        Assert.Equal(0.75f, player.position.y, 2);
        Assert.True(Scenes.Player.isGrounded);

        var jump = Scenes.Make<ButtonJumpScript>("JumpButton");
        jump.DoJump();
        Engine.Run(0.16f);
        Assert.True(player.position.y > 1.1f);
        // This second press comes while the player is airborne. After 1.5 s the player must be
        // back at 0.75 with the jumping counter at 0.
        jump.DoJump();
        Engine.Run(0.1f);
        Assert.False(Scenes.Player.isGrounded);
        Engine.Run(1.5f);
        Assert.Equal(0.75f, player.position.y, 2);
        Assert.Equal(0, ButtonJumpScript.jumping);

        // With lockCtrls set, a held Vertical axis must leave the position unchanged. Clearing it
        // with the same axis still held must move the player more than 2 units in z within 0.5 s.
        CamSrc.lockCtrls = true;
        var at = player.position;
        Input.SetAxis("Vertical", 1);
        Engine.Run(0.5f);
        Assert.Equal(at, player.position);
        CamSrc.lockCtrls = false;
        Engine.Run(0.5f);
        Assert.True(player.position.z > at.z + 2);
    }

    [Fact]
    public void FixedJoystickSnapsItsAxesAndTheJumpPadCountsTaps()
    {
        // The touch pad is placed at (100, 100) with a 200×200 rect and a 40×40 knob. The jump
        // pad's pixel inset spans x 800–900 and y 0–100.
        var stick = Make<Joystick>();
        stick.ButtonBG_TouchPad = stick.gameObject.AddComponent<RectTransform>();
        stick.ButtonBG_TouchPad.position = new Vector3(100, 100, 0);
        stick.ButtonBG_TouchPad.rect = new Rect(0, 0, 200, 200);
        stick.button = new GameObject("Knob").AddComponent<RectTransform>();
        stick.button.rect = new Rect(0, 0, 40, 40);
        var pad = Make<GUITexture>("JumpPad");
        pad.pixelInset = new Rect(800, 0, 100, 100);
        var taps = pad.gameObject.AddComponent<ButtonJumpScript2>();
        Engine.Step();
        // Both fingers begin in one frame: finger 1 lands 50 px right of and 180 px above the pad
        // position, and finger 2 lands inside the jump pad's inset. Each control must count one
        // tap.
        Input.SetTouches(Finger(new Vector3(150, 280), TouchPhase.Began), new Touch { fingerId = 2, position = new Vector2(850, 50), phase = TouchPhase.Began });
        Engine.Step();
        Assert.Equal((-1f, 1f), (stick.position.x, stick.position.y));
        Assert.Equal((1, 1), (stick.tapCount, taps.tapCount));
        // A new finger id on the jump pad raises its count to 2. After 0.4 s with no touches, both
        // that count and the stick axes must be back at zero.
        Input.SetTouches(new Touch { fingerId = 3, position = new Vector2(850, 50), phase = TouchPhase.Began });
        Engine.Step();
        Assert.Equal(2, taps.tapCount);
        Engine.Run(0.4f);
        Assert.Equal(0, taps.tapCount);
        Assert.Equal(Vector2.zero, stick.position);
        Input.SetTouches(Finger(new Vector3(50, 50), TouchPhase.Began));
        Engine.Step();
        Assert.Equal(0, stick.tapCount);
    }

    [Fact]
    public void AxesWalkAndJumpTheSimpleControllerAndFollowersFollow()
    {
        var ground = Make<BoxCollider>("Ground");
        // The ground box is 1 unit thick and centred at y −0.5, so its top face lies at y 0.
        ground.size = new Vector3(100, 1, 100);
        ground.transform.position = new Vector3(0, -0.5f, 0);
        var body = Make<CharacterController>("Walker");
        body.transform.position = new Vector3(0, 1, 0);
        var walker = body.gameObject.AddComponent<CharacterWalker>();
        var follower = Make<FollowTransform>();
        follower.targetTransform = body.transform;
        follower.faceForward = true;
        // A 90° yaw turns forward to +x, so the Vertical axis is expected to move the walker 5 to
        // 6.1 units along x in one second. The 0.2 s run before input lets the body settle first.
        body.transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Run(0.2f);
        Input.SetAxis("Vertical", 1);
        Engine.Run(1f);
        Assert.InRange(body.transform.position.x, 5f, 6.1f);
        Assert.Equal(1f, body.transform.position.y, 2);
        Input.Press("Jump");
        Engine.Run(0.1f);
        Assert.True(body.transform.position.y > 1.5f);
        Assert.Equal(body.transform.position, follower.transform.position);
        Assert.Equal(body.transform.forward, follower.transform.forward);
    }

    // The pivot held still in front of the player, so that aim does not follow the camera's swing.
    static Transform AimForward()
    {
        MainMap();
        Scenes.Game.UnPause();
        // Clearing whoToLookAt and fixing the pivot at (3, 2, −4) facing +z gives a known aim line
        // along x = 3.
        CamSrc.whoToLookAt = null;
        var pivot = GameObject.Find("CameraPivot").transform;
        pivot.position = new Vector3(3, 2, -4);
        pivot.rotation = Quaternion.identity;
        return pivot;
    }

    static GameObject Enemy(Vector3 at)
    {
        var enemy = new GameObject("Enemy") { tag = "Enemy" };
        // A 1×3×1 box centred at y 1.5 spans heights 0 to 3.
        enemy.AddComponent<BoxCollider>().size = new Vector3(1, 3, 1);
        enemy.transform.position = at;
        return enemy;
    }

    [Fact]
    public void PlayerLocksTheEnemyInFrontAndShotsSpendAmmoUntilFists()
    {
        AimForward();
        // An enemy behind the pivot must not be locked. The one at (3, 1.5, 12) lies on the aim
        // line and must become mytarget.
        var behind = Enemy(new Vector3(0, 1.5f, -15));
        Engine.Step();
        Assert.Null(AnimationController.mytarget);
        var front = Enemy(new Vector3(3, 1.5f, 12));
        Engine.Step();
        Assert.Equal(front, AnimationController.mytarget);

        GameInit.selgun = 1; SaveLoadScript.gunammoa = 2;
        Make<BtnShoot>().DoShoot();
        Engine.Step();
        Assert.Equal(1, SaveLoadScript.gunammoa);
        Assert.NotNull(GameObject.Find("GunshotA(Clone)"));
        // 14.04° is atan(3/12), the bearing of the enemy at (3, 12) from the world origin on the
        // xz plane.
        Assert.Equal(14.04f, Scenes.Player.transform.eulerAngles.y, 1);
        Assert.InRange(CamSrc.locktimer, 4.5f, 5f);
        Assert.Equal(front.transform, GameObject.FindGameObjectWithTag("TargetCross").transform.parent);
        // The first 0.6 s must spend the last round while gun 1 stays selected. The next 0.5 s
        // must drop to fists, clearing both selgun and guna.
        Engine.Run(0.6f);
        Assert.Equal((0, 1), (SaveLoadScript.gunammoa, GameInit.selgun));
        Engine.Run(0.5f);
        Assert.Equal((0, 0), (GameInit.selgun, SaveLoadScript.guna));
        Assert.True(Scenes.Game.gameObject && GameObject.Find("UpperBody").activeSelf);

        // Gun 6 with one round follows the same path: one shot within 0.1 s, then fists within
        // another 0.5 s.
        GameInit.selgun = 6; SaveLoadScript.gunf = 1; SaveLoadScript.gunammof = 1;
        Engine.Run(0.1f);
        Assert.Equal(0, SaveLoadScript.gunammof);
        Engine.Run(0.5f);
        Assert.Equal((0, 0), (GameInit.selgun, SaveLoadScript.gunf));
    }

    [Fact]
    public void TapOrClickLocksTheEnemyUnderIt()
    {
        AimForward();
        var first = Enemy(new Vector3(3, 1.5f, 12));
        Engine.Step();
        var second = Enemy(new Vector3(3, 1.5f, 6));
        // A tap at screen centre lies on the pivot's aim line. The nearer enemy at z 6 must win,
        // and its cross is expected at y 3.5, half a unit above the box top.
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Input.SetTouches(new Touch { phase = TouchPhase.Began, position = Input.mousePosition });
        Engine.Step();
        Assert.Equal(second, AnimationController.mytarget);
        Assert.Equal(new Vector3(3, 3.5f, 6), GameObject.Find("TargetCross(Clone)").transform.position);
        // Once the nearer enemy is inactive, a mouse0 press must lock the farther one.
        second.SetActive(false);
        Input.Press("mouse0");
        Engine.Step();
        Assert.Equal(first, AnimationController.mytarget);
        Assert.Equal(first.transform, GameObject.Find("TargetCross(Clone)").transform.parent);
    }

    [Fact]
    public void DynamiteIsThrownAndCoverCrouches()
    {
        var pivot = AimForward();
        SaveLoadScript.gunammod = 2;
        // One frame must spend a stick of dynamite and reset throwbmb to 0.
        BtnBombScr.throwbmb = 1;
        Engine.Step();
        Assert.Equal((1, 0), (SaveLoadScript.gunammod, BtnBombScr.throwbmb));
        var gunman = Bandit(new Vector3(0, 0, 14));
        Engine.Run(3.5f);
        var blast = GameObject.Find("Blast(Clone)");
        Assert.Null(GameObject.Find("Dynamite(Clone)"));
        Assert.InRange(blast.transform.position.y, 0f, 0.5f);
        Assert.Contains(gunman.GetComponent<Collider>(), Physics.OverlapSphere(blast.transform.position, blast.GetComponent<explosionScr>().radius));
        // The blast's trigger message is delivered by hand. After one step the bandit must be
        // destroyed, which makes the Unity object compare false.
        gunman.SendMessage("OnTriggerEnter", blast.GetComponent<Collider>());
        Engine.Step();
        Assert.False(gunman);

        var cover = new GameObject("Crate") { tag = "Cover" }.AddComponent<BoxCollider>();
        // Entering cover must halve the controller height to 1.5 at once. The crouch animation is
        // expected only after the next frame, and exiting restores height 3.
        Scenes.Player.SendMessage("OnTriggerStay", cover);
        Assert.Equal((1.5f, 0f), (Scenes.Player.height, Scenes.Player.center.y));
        Engine.Step();
        Assert.True(Scenes.Player.GetComponent<Animation>().IsPlaying("cover001"));
        Scenes.Player.SendMessage("OnTriggerExit", cover);
        Assert.Equal(3f, Scenes.Player.height);
    }

    [Fact]
    public void ShotsReachTheEnemyAndExplosionsPushBodies()
    {
        var bandit = Bandit(new Vector3(0, 0, 50));
        Player(Vector3.zero);
        var bullet = Make<GunShotScr>("Bullet");
        Engine.Step();
        // One frame with the bandit 50 units away must raise pedalert to 20.
        Assert.Equal(20f, CamSrc.pedalert);
        bullet.SendMessage("OnTriggerEnter", bandit.GetComponent<Collider>());
        // A hit must add 6 damage to the bandit and move the bullet to y 9999 rather than destroy
        // it at once. It must be gone within 3 s.
        Assert.Equal((6f, 9999f), (bandit.enemyDamage, bullet.transform.position.y));
        Engine.Run(3f);
        Assert.False(bullet);

        var crate = Make<Rigidbody>("Crate");
        crate.gameObject.AddComponent<BoxCollider>();
        crate.transform.position = new Vector3(2, 0, 0);
        // The bomb and blast sit at the origin with the crate 2 units to +x, so the push is
        // expected along +x and upward.
        var bomb = Make<BombScr>();
        bomb.eplprtcl = Engine.Prefab(new GameObject("Blast"));
        var blast = Make<explosionScr>();
        Engine.Run(0.1f);
        var pushed = crate.velocity;
        Assert.True(pushed.x > 0 && pushed.y > 0);
        // The crate is made kinematic and put back before the later runs. The final check still
        // expects its x velocity to exceed the first push.
        crate.isKinematic = true;
        crate.transform.position = new Vector3(2, 0, 0);
        Engine.Run(1f);
        // After one more second the blast object must have risen to y 25. Two seconds later the
        // bomb must be gone and a Blast clone from eplprtcl must exist.
        Assert.Equal(25f, blast.transform.position.y);
        Engine.Run(2f);
        Assert.False(bomb);
        Assert.True(crate.velocity.x > pushed.x);
        Assert.NotNull(GameObject.Find("Blast(Clone)"));
    }

    [Fact]
    public void TargetMarkerDropsItsLockWhenFar()
    {
        MainCamera();
        var marker = Make<TargScr>();
        marker.transform.position = new Vector3(0, 0, 12);
        AnimationController.mytarget = marker.gameObject;
        // At 12 units from the main camera, the marker scale must be 2. At 40 units, both the lock
        // and the marker must be removed.
        Engine.Step();
        Assert.Equal(2f, marker.transform.localScale.x, 3);
        marker.transform.position = new Vector3(0, 0, 40);
        Engine.Step();
        Assert.Null(AnimationController.mytarget);
        Assert.False(marker);
    }

    internal static BanditScr Bandit(Vector3 at)
    {
        var prefab = new GameObject("Bandit") { tag = "Enemy" };
        prefab.AddComponent<CapsuleCollider>();
        var bandit = prefab.AddComponent<BanditScr>();
        bandit.animationTarget = prefab.AddComponent<Animation>();
        // Children are created by name and then looked up with Find for the body and gun fields.
        // ShootingPointA is created but not assigned to a field here.
        foreach (var part in new[] { "ShootingPointA", "UpperBody", "WithGun" }) new GameObject(part).transform.SetParent(prefab.transform);
        bandit.CopUpperBody = prefab.transform.Find("UpperBody").gameObject;
        bandit.CopWithGun = prefab.transform.Find("WithGun").gameObject;
        Engine.Prefab(prefab);
        bandit.gunpickPref = Engine.Prefab(new GameObject("GunPick"));
        bandit.cashPickPref = Engine.Prefab(new GameObject("CashPick"));
        bandit.healthPickPref = Engine.Prefab(new GameObject("HealthPick"));
        bandit.DeadMan = Engine.Prefab(new GameObject("DeadBandit"));
        bandit.GunShot = Engine.Prefab(new GameObject("BanditShot")).AddComponent<Rigidbody>();
        // Settings are made on the prefab's component, and the returned BanditScr belongs to the
        // new instance placed at the given position.
        return ((GameObject)Object.Instantiate(prefab, at, Quaternion.identity)).GetComponent<BanditScr>();
    }

    static Touch Drag(float x, float y, float dx, float dy, TouchPhase phase = TouchPhase.Moved)
    {
        // Drag leaves fingerId at its default of 0 and sets deltaPosition explicitly, which is
        // what the camera scripts are checked against.
        return new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = phase };
    }

    [Fact]
    public void CameraFollowsBehindThePlayerAndTheHorse()
    {
        MainMap();
        var pivot = GameObject.Find("CameraPivot").transform;
        var player = Scenes.Player.transform;
        player.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Run(4f);
        // After 4 s the pivot must sit 0.2 units behind and 3 units above the player, whose yaw is
        // 90°, and must share that yaw.
        Assert.True(Vector3.Distance(player.position + new Vector3(-0.2f, 3, 0), pivot.position) < 0.01f);
        Assert.Equal(90f, pivot.eulerAngles.y, 0);

        var horse = new GameObject("Horse") { tag = "Player" };
        horse.transform.position = new Vector3(10, 1, 10);
        // Moving the Player tag to the horse, with PlinCar set and refrsh 1, must retarget the
        // camera. The pivot is expected at y 4, which is 3 units above the horse at y 1, and at z
        // 7, which is 3 units short of the horse's z.
        Scenes.Player.tag = "Untagged";
        CamSrc.PlinCar = true; CamSrc.refrsh = 1;
        Engine.Run(4f);
        Assert.Equal(horse.transform, CamSrc.whoToLookAt);
        Assert.Equal((4f, 7f), (pivot.position.y, pivot.position.z));
    }

    [Fact]
    public void DragsTurnTheCameraOnlyWhereTheyShould()
    {
        MainCamera();
        var pad = Make<GUITexture>("RotatePad");
        // The inset spans x 480–960, so only drags on the right half are expected to activate the
        // rotate scripts.
        pad.pixelInset = new Rect(480, 0, 480, 640);
        var rot = pad.gameObject.AddComponent<CamRotTouch>();
        var look = Make<TouchLook2>();
        var touchRot = Make<TouchCameraRot>();
        var rotate = Make<CamRotateTouch>();
        Input.SetTouches(Drag(700, 300, 0, 0, TouchPhase.Began));
        Engine.Step();
        Assert.True(CamRotTouch.actv && CamRotateTouch.actv);
        Input.SetTouches(Drag(796, 332, 10, 4));
        Engine.Step();
        Assert.Equal((-4.5f, 18f, 15f), (CamSrc.crotx, CamSrc.croty, CamSrc.locktimer));
        // Unity reports small negative rotations wrapped near 360, so 359.6 stands for −0.4°.
        Assert.True(Vector3.Distance(new Vector3(359.6f, 359f, 0), touchRot.transform.localEulerAngles) < 0.01f);
        Assert.True(Vector3.Distance(new Vector3(359.2f, 358f, 0), look.transform.localEulerAngles) < 0.01f);
        // A stationary finger must zero the turn rates, and lifting the finger must clear
        // CamRotTouch.actv.
        Input.SetTouches(Drag(796, 332, 0, 0, TouchPhase.Stationary));
        Engine.Step();
        Assert.Equal((0f, 0f), (CamSrc.crotx, CamSrc.croty));
        Input.SetTouches(Drag(796, 332, 0, 0, TouchPhase.Ended));
        Engine.Step();
        Assert.Equal((false, 0f), (CamRotTouch.actv, CamSrc.croty));

        // A drag at x 100 begins outside the inset. Neither rotate flag may turn on, and
        // TouchCameraRot keeps its earlier 359° yaw.
        Input.SetTouches(Drag(100, 300, 0, 0, TouchPhase.Began));
        Engine.Step();
        Input.SetTouches(Drag(120, 300, 20, 0));
        Engine.Step();
        Assert.False(CamRotTouch.actv || CamRotateTouch.actv);
        Assert.Equal(359f, touchRot.transform.localEulerAngles.y, 1);
        Assert.Equal(0f, CamSrc.croty);
        // With PlinCar set, even a drag inside the inset must not activate CamRotTouch or turn
        // TouchCameraRot.
        CamSrc.PlinCar = true;
        Input.SetTouches(Drag(700, 300, 0, 0, TouchPhase.Began));
        Engine.Step();
        Input.SetTouches(Drag(800, 300, 50, 0));
        Engine.Step();
        Assert.False(CamRotTouch.actv);
        Assert.Equal(359f, touchRot.transform.localEulerAngles.y, 1);
    }
}
