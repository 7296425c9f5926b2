using UnityEngine;
using Xunit;

/// <summary>Jobs 14, 15 and 16: walking and jumping, player combat, the camera.</summary>
public class WorldTests : GameTest
{
    static void MainMap()
    {
        SaveLoadScript.newGame = false;
        Scenes.Register();
        Engine.LoadScene(Scenes.MainMap);
        Engine.Step();
    }

    static Touch Finger(Vector3 at, TouchPhase phase = TouchPhase.Moved)
    {
        return new Touch { fingerId = 1, position = at, phase = phase };
    }

    [Fact]
    public void JoystickWalksThePlayerAwayFromTheCameraAndJumpsOnlyWhenGrounded()
    {
        MainMap();
        var player = Scenes.Player.transform;
        var pad = Scenes.Stick.ButtonBG_TouchPad.position;
        Input.SetTouches(Finger(pad, TouchPhase.Began));
        Engine.Step();
        for (int i = 0; i < 50; i++) { Input.SetTouches(Finger(pad + new Vector3(0, 50, 0))); Engine.Step(); }
        Assert.Equal((0f, 0.5f), (Scenes.Stick.position.x, Scenes.Stick.position.y));
        Assert.InRange(player.position.z, 2.3f, 2.6f);
        Assert.Equal(0.75f, player.position.y, 2);
        Assert.True(Scenes.Player.isGrounded);

        var jump = Scenes.Make<ButtonJumpScript>("JumpButton");
        jump.DoJump();
        Engine.Run(0.16f);
        Assert.True(player.position.y > 1.1f);
        jump.DoJump();
        Engine.Run(0.1f);
        Assert.False(Scenes.Player.isGrounded);
        Engine.Run(1.5f);
        Assert.Equal((0.75f, 0), (player.position.y, ButtonJumpScript.jumping), new Near());

        CamSrc.lockCtrls = true;
        var at = player.position;
        Input.SetAxis("Vertical", 1);
        Engine.Run(0.5f);
        Assert.Equal(at, player.position);
        CamSrc.lockCtrls = false;
        Engine.Run(0.5f);
        Assert.True(player.position.z > at.z + 2);
    }

    class Near : System.Collections.Generic.IEqualityComparer<(float, int)>
    {
        public bool Equals((float, int) a, (float, int) b) { return Mathf.Abs(a.Item1 - b.Item1) < 0.01f && a.Item2 == b.Item2; }
        public int GetHashCode((float, int) a) { return 0; }
    }

    [Fact]
    public void FixedJoystickSnapsItsAxesAndTheJumpPadCountsTaps()
    {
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
        Input.SetTouches(Finger(new Vector3(150, 280), TouchPhase.Began), new Touch { fingerId = 2, position = new Vector2(850, 50), phase = TouchPhase.Began });
        Engine.Step();
        Assert.Equal((-1f, 1f), (stick.position.x, stick.position.y));
        Assert.Equal((1, 1), (stick.tapCount, taps.tapCount));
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
        ground.size = new Vector3(100, 1, 100);
        ground.transform.position = new Vector3(0, -0.5f, 0);
        var body = Make<CharacterController>("Walker");
        body.transform.position = new Vector3(0, 1, 0);
        var walker = body.gameObject.AddComponent<b>();
        var follower = Make<FollowTransform>();
        follower.targetTransform = body.transform;
        follower.faceForward = true;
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
}
