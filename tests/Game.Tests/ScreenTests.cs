/*
 * Drives the map, minimap and radar, cutscene cameras, the intro walker, day-night lighting,
 * decorative world scripts, the scene-change button and the screen-scaling GUI fixers through the
 * test engine. Each test builds its objects directly and fills in the public fields the scripts
 * read. It then advances time with Engine.Step or Engine.Run and asserts positions, sizes,
 * colours, flags and whether objects still exist. Static state such as GameInit.inHouse and Screen
 * size is set before stepping, so the scripts read it on their next frame.
 */
using UnityEngine;
using Xunit;

/// <summary>The maps, cutscenes and the world, and screen-size adaptation.</summary>
public class ScreenTests : GameTest
{
    /// <summary>
    /// Makes a parent with count empty children, which the map and radar scripts treat as blips
    /// whose localScale can be checked; a count of 0 gives a parent with no children.
    /// </summary>
    static GameObject Blips(int count)
    {
        var blips = new GameObject("Blips");
        for (int i = 0; i < count; i++) new GameObject("Blip" + i).transform.SetParent(blips.transform);
        return blips;
    }

    [Fact]
    public void MapZoomIsClampedAndBlipsScaleWithIt()
    {
        var map = new GameObject("Map");
        // The map is kept inactive while its fields are filled in, so its activation code already
        // sees the camera and blips when SetActive(true) runs.
        map.SetActive(false);
        var scr = map.AddComponent<MapScr>();
        scr.cameraMap = Make<Camera>("MapCamera");
        scr.blips = Blips(2);
        scr.cameraMap.orthographicSize = 100;
        map.SetActive(true);
        // Activation alone, before any frame step, moves the camera size from 100 to 500.
        Assert.Equal(500f, scr.cameraMap.orthographicSize);
        Engine.Step();
        // At size 500 each blip is expected at 41 in x and y, with z left at 0.
        Assert.Equal(new Vector3(41, 41, 0), scr.blips.transform.GetChild(1).localScale);
        scr.cameraMap.orthographicSize = 900;
        Engine.Step();
        // 900 is clamped down to 600 and the blips follow to 50, so blip scale rises with zoom: 41
        // at 500, 50 at 600.
        Assert.Equal((600f, 50f), (scr.cameraMap.orthographicSize, scr.blips.transform.GetChild(0).localScale.x));
        scr.cameraMap.orthographicSize = 10;
        Engine.Step();
        // 10 is clamped up to 280, the lower bound of the zoom.
        Assert.Equal(280f, scr.cameraMap.orthographicSize);
    }

    [Fact]
    public void MinimapAndRadarFollowTheCamera()
    {
        var cam = MainCamera();
        var player = Player(Vector3.zero);
        // The player faces 30° and the camera 60°, so the asserts can tell which yaw each marker
        // copies.
        player.transform.rotation = Quaternion.Euler(0, 30, 0);
        var mini = Make<MinimapScr>();
        mini.transform.position = new Vector3(0, 500, 0);
        mini.playerPos = new GameObject("Marker");
        var radar = Make<RadarScr>();
        radar.playerPos = new GameObject("RadarMarker");
        radar.cameraMap = Make<Camera>("RadarCamera");
        radar.cameraMap.orthographicSize = 100;
        radar.blips = Blips(1);
        // The camera is moved only after both scripts exist; a single step is enough for them to
        // follow it.
        cam.transform.position = new Vector3(40, 10, -25);
        cam.transform.rotation = Quaternion.Euler(0, 60, 0);
        Engine.Step();
        // The minimap takes the camera's x and z, keeps its own height of 500, and turns with the
        // camera's yaw.
        Assert.Equal(new Vector3(40, 500, -25), mini.transform.position);
        Assert.Equal(60f, mini.transform.eulerAngles.y, 2);
        // Its marker copies the player's 30° yaw, not the camera's.
        Assert.Equal(30f, mini.playerPos.transform.eulerAngles.y, 2);
        // The radar sits at the camera's x and z at height 0, and its marker takes the camera's x
        // and 60° yaw instead of the player's.
        Assert.Equal(new Vector3(40, 0, -25), radar.transform.position);
        Assert.Equal(40f, radar.playerPos.transform.position.x);
        Assert.Equal(60f, radar.playerPos.transform.eulerAngles.y, 2);
        // With a radar camera size of 100 its blip scales to 25.
        Assert.Equal(25f, radar.blips.transform.GetChild(0).localScale.x);
    }

    [Fact]
    public void CutscenesMoveTheCameraAndHandOnOrSkip()
    {
        var first = Make<CutsceneCamScr>("Shot1");
        var second = Make<CutsceneCamScr>("Shot2");
        var third = new GameObject("Shot3");
        first.newPosition = new Vector3(10, 0, 0); first.newRotation = new Vector3(0, 90, 0);
        first.curCutscene = first.gameObject; first.nextCutscene = second.gameObject; first.extraDelay = false;
        second.curCutscene = second.gameObject; second.nextCutscene = third;
        // The later shots start inactive, so their activation shows that each shot handed on to
        // the next.
        second.gameObject.SetActive(false); third.SetActive(false);
        Engine.Run(1.25f);
        // After 1.25 s the first shot is half-way to its target: x 5 of 10 and yaw 45 of 90.
        Assert.Equal(5f, first.transform.position.x, 1);
        Assert.Equal(45f, first.transform.eulerAngles.y, 0);
        // By 2.55 s in total the first shot has destroyed itself and turned on its next cutscene.
        Engine.Run(1.3f);
        Assert.False(first);
        Assert.True(second.gameObject.activeSelf);
        // Space is held for one step and released before the next, so the skip is checked after a
        // full press and release.
        Input.Press("space");
        Engine.Step();
        Input.Release("space");
        Engine.Step();
        Assert.False(second);
        Assert.True(third.activeSelf);
    }

    [Fact]
    public void IntroWalkerHeadsForItsTargetAndHandsOnAtTheFinish()
    {
        var walker = Make<IntroAnimScr>();
        walker.animationTarget = walker.gameObject.AddComponent<Animation>();
        walker.target = new GameObject("Goal");
        walker.target.transform.position = new Vector3(0, 0, 20);
        walker.curCutscene = new GameObject("Scene1"); walker.nextCutscene = new GameObject("Scene2");
        walker.nextCutscene.SetActive(false);
        // Two seconds of walking toward a goal 20 units ahead leaves z between 5.5 and 6.1, close
        // to 3 units a second.
        Engine.Run(2f);
        Assert.InRange(walker.transform.position.z, 5.5f, 6.1f);
        var finish = new GameObject("Finish") { tag = "Finish" };
        // The trigger is delivered by message, with a collider on an object tagged Finish as the
        // argument.
        walker.SendMessage("OnTriggerEnter", finish.AddComponent<BoxCollider>());
        Engine.Step();
        // Reaching the finish destroys the finish object, turns the next cutscene on and the
        // current one off.
        Assert.Equal((false, true, false), ((bool)finish, walker.nextCutscene.activeSelf, walker.curCutscene.activeSelf));
    }

    [Fact]
    public void DayTurnsTheSunWhichGoesOutIndoors()
    {
        RenderSettings.skybox = new Material();
        var day = Make<DayNightScr>();
        day.sun = Make<Light>("Sun");
        day.insideLight = new GameObject("Lamp");
        day.fogDayColor = Color.white;
        // A ten-second day makes each second a tenth of the cycle.
        day.secondsInFullDay = 10;
        Engine.Run(1f);
        Assert.Equal(0.6f, day.currentTimeOfDay, 2);
        // The expected pitch 126 equals 0.6 × 360 − 90 with a fixed yaw of 170; up to one degree
        // between forward vectors is allowed.
        Assert.InRange(Vector3.Angle(Quaternion.Euler(126, 170, 0) * Vector3.forward, day.sun.transform.forward), 0f, 1f);
        Assert.Equal(0.667f, day.sun.intensity, 2);
        Assert.Equal(Color.white, RenderSettings.fogColor);
        Assert.False(day.insideLight.activeSelf);
        // Two more seconds take the time to about 0.8, where the sun intensity is 0 and the fog
        // has turned black.
        Engine.Run(2f);
        Assert.Equal(0f, day.sun.intensity);
        Assert.Equal(Color.black, RenderSettings.fogColor);
        // Being indoors disables the sun and turns the lamp on from the next step.
        GameInit.inHouse = true;
        Engine.Step();
        Assert.Equal((false, true), (day.sun.enabled, day.insideLight.activeSelf));

        // The day script is destroyed first, so only ResetSkyboxScr sets the fog colour that is
        // checked afterwards.
        Object.Destroy(day);
        Engine.Step();
        var reset = Make<ResetSkyboxScr>();
        reset.fogDayColor = Color.red;
        Engine.Step();
        Assert.Equal(Color.red, RenderSettings.fogColor);
    }

    [Fact]
    public void WorldPiecesAnimateFadeAndGoOnTime()
    {
        // The camera yaw of 90 is what the tree is checked against; the tree ends at 270, facing
        // the opposite way.
        MainCamera().transform.rotation = Quaternion.Euler(0, 90, 0);
        var sea = Make<Renderer>("Sea").gameObject.AddComponent<SeasideAnim>();
        sea.tex1 = new Texture2D("wave1"); sea.tex2 = new Texture2D("wave2"); sea.tex3 = new Texture2D("wave3");
        var water = Make<WaterMovement>();
        water.waterSurface = Make<Renderer>("Surface"); water.pipeWater = Make<Renderer>("Pipe");
        var fan = Make<SimpleRotate>();
        var tree = Make<TreeScr>();
        var fade = Make<FadeInFadeOut>();
        Make<Renderer>("Glow").transform.SetParent(fade.transform);
        var anim = Make<AnimationSpeed>();
        anim.animationTarget = anim.gameObject.AddComponent<Animation>();
        anim.animationTarget.clip = new AnimationClip("spin"); anim.speed = 3;
        var spark = Make<Renderer>("Spark").gameObject.AddComponent<TimedDestroy>();
        var smoke = Make<TimedDestr2>();
        // After one step the spark's renderer is hidden and the spin clip runs at the set speed of
        // 3.
        Engine.Step();
        Assert.Equal((false, 3f), (spark.GetComponent<Renderer>().enabled, anim.animationTarget["spin"].speed));
        fade.FadeOut();
        Engine.Run(0.5f);
        // Half a second in, the sea has moved on to its third texture.
        Assert.Equal("wave3", sea.GetComponent<Renderer>().material.mainTexture.name);
        // The water surface offset has moved to about 0.0157, the fan has turned about 2.6°, and
        // the tree faces 270°.
        Assert.Equal(0.0157f, water.waterSurface.material.mainTextureOffset.x, 3);
        Assert.Equal(2.6f, fan.transform.eulerAngles.y, 1);
        Assert.Equal(270f, tree.transform.eulerAngles.y, 1);
        // The spark shows again within half a second; it and the smoke are both destroyed by 1.1
        // s.
        Assert.True(spark.GetComponent<Renderer>().enabled);
        // The glow alpha is read from _TintColor on the first renderer under the fader and is
        // between 0.85 and 0.9 half a second into the fade out.
        var glow = fade.GetComponentsInChildren<Renderer>()[0].material.GetColor("_TintColor").a;
        Assert.InRange(glow, 0.85f, 0.9f);
        Engine.Run(0.6f);
        Assert.False(spark);
        Assert.False(smoke);
    }

    [Fact]
    public void SceneChangesAfterTheClickSound()
    {
        var button = Make<ChangeSceneScr>();
        button.scene = "MainMenu";
        // The click clip lasts 0.4 s.
        button.gameObject.AddComponent<AudioSource>().clip = new AudioClip("click", 0.4f);
        Engine.Step();
        button.changeScene();
        // At 0.3 s, before the clip ends, no level is loaded; by 0.5 s MainMenu is loaded.
        Engine.Run(0.3f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void GuiScalesToTheScreenAndWrongSizeObjectsGo()
    {
        // At 480 by 320 the fixers halve the layout: offset 100,40 and font 30 become 50,20 and
        // 15, and the inset 20,40,64,32 becomes 10,20,32,16.
        Screen.width = 480; Screen.height = 320;
        var label = Make<GUIText>();
        label.pixelOffset = new Vector2(100, 40); label.fontSize = 30;
        label.gameObject.AddComponent<GUITextFix>();
        var icon = Make<GUITexture>();
        icon.pixelInset = new Rect(20, 40, 64, 32);
        icon.gameObject.AddComponent<GUITextureFix>();
        var bar = Make<GUITexture>("HealthBar");
        bar.pixelInset = new Rect(10, 10, 0, 20);
        var health = bar.gameObject.AddComponent<HlthBarScr>();
        var stick = Make<GUITexture>("Stick");
        stick.gameObject.AddComponent<fixedjoy1>();
        var jump = Make<GUITexture>("Jump");
        jump.gameObject.AddComponent<fixedJoy2>();
        var large = Make<ScrnCheckGuiShow>();
        var small = Make<ScrnCheckGuiShow>();
        // isLarge is set to 0 on the second checker only, so the two can be told apart.
        small.isLarge = 0;
        var target = Make<BattleTarg>();
        target.gameObject.AddComponent<GUITexture>();
        var fps = Make<GUIText>("Fps").gameObject.AddComponent<FramesPerSecond>();
        Engine.Step();
        Assert.Equal((50f, 20f, 15), (label.pixelOffset.x, label.pixelOffset.y, label.fontSize));
        Assert.Equal(new Rect(10, 20, 32, 16), icon.pixelInset);
        // The health bar's inset is rescaled and its width then set from health: 86 at start, 50
        // once health is 64.
        Assert.Equal(new Rect(5, 5, 86, 10), bar.pixelInset);
        // The stick and jump buttons get fixed rects, and the battle target a 50-pixel square
        // centred on its position.
        Assert.Equal(new Rect(30, 30, 60, 60), stick.pixelInset);
        Assert.Equal(new Rect(370, 32, 64, 64), jump.pixelInset);
        Assert.Equal(new Rect(-25, -25, 50, 50), target.GetComponent<GUITexture>().pixelInset);
        // The large-screen checker is destroyed at this size and the one with isLarge 0 is kept.
        Assert.Equal((false, true), ((bool)large, (bool)small));
        // GUITextFix removes itself after applying once.
        Assert.Null(label.GetComponent<GUITextFix>());
        GameInit.Health = 64;
        Engine.Run(0.5f);
        Assert.Equal(50f, bar.pixelInset.width);
        // After half a second of stepping, the frame counter shows 50.00.
        Assert.Equal("50.00", fps.GetComponent<GUIText>().text);
    }
}
