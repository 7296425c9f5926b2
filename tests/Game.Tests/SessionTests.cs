/*
 * Loads the registered main map scene and checks the session built from it. This covers a new or
 * continued game, the HUD's health, money and wanted timer, death and reload, the quit and save
 * dialogs, the autosave and the timed message line. Most tests set SaveLoadScript.newGame to false
 * first, so the help screen does not pause the game. Dialogs are raised through GameInit.ShowMsg
 * and MsgTxt. They are answered by DecideNo, the Yes button's mouse message, a touch or an input
 * button, and the answer lands in GameInit.decide.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game session and HUD, the save point, the dialog and messages.</summary>
public class SessionTests : GameTest
{
    /// <summary>
    /// Registers the scenes, loads MainMap and steps once, so start-up code has run before any
    /// assert.
    /// </summary>
    static void MainMap()
    {
        Scenes.Register();
        Engine.LoadScene(Scenes.MainMap);
        Engine.Step();
    }

    [Fact]
    public void NewGameShowsTheHelpAndPauses()
    {
        // Money set before loading is wiped to 0 by a new game.
        GameInit.Money = 40;
        MainMap();
        Assert.True(Scenes.Game.helpUi.activeSelf);
        // A new game shows help, pauses with time scale 0, and clears newGame.
        Assert.Equal((0f, true, 0, false), (Time.timeScale, GameInit.paused, GameInit.Money, SaveLoadScript.newGame));
        // UnPause restores time scale 1, clears paused and sets AnimationController.checkgun.
        Scenes.Game.UnPause();
        Assert.Equal((1f, false, true), (Time.timeScale, GameInit.paused, AnimationController.checkgun));
    }

    [Fact]
    public void ContinueRestoresMoneyPositionAndClothes()
    {
        SaveLoadScript.newGame = false;
        SaveLoadScript.plmney = 320;
        SaveLoadScript.playrposx = 14; SaveLoadScript.playrposy = 2; SaveLoadScript.playrposz = -6;
        SaveLoadScript.plhat = 2; SaveLoadScript.pltops = 1; SaveLoadScript.plpants = 2;
        MainMap();
        Assert.False(Scenes.Game.helpUi.activeSelf);
        Assert.Equal((320, 1f), (GameInit.Money, Time.timeScale));
        var at = Scenes.Player.transform.position;
        Assert.Equal((14f, -6f), (at.x, at.z));
        // The saved y of 2 is not kept exactly; the player ends between 1.5 and 2.
        Assert.InRange(at.y, 1.5f, 2f);
        // The saved clothing indices pick the textures hat2, top1 and pants2.
        Assert.Equal(("hat2", "top1", "pants2"), (Scenes.Game.hatsMat.mainTexture.name, Scenes.Game.topsMat.mainTexture.name,
            Scenes.Game.pantsMat.mainTexture.name));
    }

    [Fact]
    public void HudShowsHealthMoneyAndTheDecayingWantedTimer()
    {
        SaveLoadScript.newGame = false;
        MainMap();
        var money = Scenes.Make<DrawMoneyScr>("Money");
        money.myText = money.gameObject.AddComponent<Text>();
        var wanted = Scenes.Make<HudWantedScr>("Wanted");
        wanted.texBack = Scenes.Make<Image>("Back"); wanted.texFront = Scenes.Make<Image>("Front");
        GameInit.Health = 20; GameInit.Money = 75; GameInit.wanTimer = 50;
        Engine.Step();
        // Health 20 gives a bar fill of 0.2 in red.
        Assert.Equal((0.2f, Color.red), (Scenes.Game.healthBar.fillAmount, Scenes.Game.healthBar.color));
        Assert.Equal("75$", money.myText.text);
        Assert.True(wanted.texFront.enabled);
        // A timer of 50 half-fills the front image, and any running timer gives wanted level 1.
        Assert.Equal(0.5f, wanted.texFront.fillAmount, 2);
        Assert.Equal(1, GameInit.Wanted);

        GameInit.Health = 80;
        Engine.Run(1f);
        Assert.Equal(Color.white, Scenes.Game.healthBar.color);
        // One second takes the timer from 50 to about 48.2, and health 80 turns the bar white.
        Assert.Equal(48.2f, GameInit.wanTimer, 1);
        // While a ped is counted as spawned, the timer does not fall.
        GameInit.spawnedPeds = 1;
        Engine.Run(1f);
        Assert.Equal(48.2f, GameInit.wanTimer, 1);
        // From 1.5 the timer is expected to be exactly 0 after half a second, with wanted level 0
        // and the front image hidden.
        GameInit.spawnedPeds = 0; GameInit.wanTimer = 1.5f;
        Engine.Run(0.5f);
        Assert.Equal((0f, 0), (GameInit.wanTimer, GameInit.Wanted));
        Assert.False(wanted.texFront.enabled);
    }

    [Fact]
    public void DeathShowsTheDiedScreenThenReloads()
    {
        SaveLoadScript.newGame = false;
        MainMap();
        GameInit.Health = 0;
        Engine.Step();
        // Health 0 shows the died screen, hides the player and spawns a DeadPlayer clone.
        Assert.True(Scenes.Game.diedUi.activeSelf);
        Assert.False(Scenes.Player.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("DeadPlayer(Clone)"));
        // The reload waits: at 7.5 s the level is still MainMap, and by 8 s LoadingScene is
        // loaded.
        Engine.Run(7.5f);
        Assert.Equal("MainMap", Application.loadedLevelName);
        Engine.Run(0.5f);
        Assert.Equal("LoadingScene", Application.loadedLevelName);
    }

    [Fact]
    public void QuitAsksFirstYesLeavesAndNoStaysPaused()
    {
        SaveLoadScript.newGame = false;
        MainMap();
        Scenes.Game.QuitGame();
        Engine.Step();
        Assert.True(Scenes.Game.YesNoMsg.activeSelf);
        Assert.StartsWith("\nQUIT GAME?", Scenes.Game.YesNoTxt.text);
        Assert.Contains("QUIT GAME?", Scenes.DialogText.text);
        // Without an answer nothing is loaded; a second later the level is unchanged.
        Engine.Run(1f);
        Assert.Equal("MainMap", Application.loadedLevelName);
        // No closes the dialog and resets decide but leaves time scale at 0.
        Scenes.Game.DecideNo();
        Engine.Run(0.3f);
        Assert.Equal((0f, 0, "MainMap"), (Time.timeScale, GameInit.decide, Application.loadedLevelName));
        Assert.False(Scenes.Game.YesNoMsg.activeSelf);

        // Time is restarted by hand, so the second quit and its Yes run under normal stepping.
        Time.timeScale = 1;
        Scenes.Game.QuitGame();
        Engine.Step();
        // Yes, clicked through its OnMouseDown message, loads level 0.
        Scenes.YesButton.SendMessage("OnMouseDown");
        Engine.Run(0.3f);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void AutoSaveWritesProgress()
    {
        SaveLoadScript.newGame = false;
        MainMap();
        Scenes.Player.transform.position = new Vector3(33, 1, 7);
        // Position is stored as whole numbers in x and z, and shoed is written under the key
        // shoeunckd.
        GameInit.Money = 90; SaveLoadScript.actmission = 4; SaveLoadScript.shoed = 1;
        GameInit.autosave = true;
        Engine.Step();
        Assert.Equal((90, 4, 33, 7, 1), (PlayerPrefs.GetInt("plmney"), PlayerPrefs.GetInt("actmission"),
            PlayerPrefs.GetInt("playrposx"), PlayerPrefs.GetInt("playrposz"), PlayerPrefs.GetInt("shoeunckd")));
        // The save queues Game Saved on the bottom line and clears the autosave flag in the same
        // step.
        Assert.Equal(("Game Saved", false), (GameInit.MsgTxtB, GameInit.autosave));
        // The message text shows one step after it is queued.
        Engine.Step();
        Assert.Equal("Game Saved", Scenes.MessageText.text);
    }

    [Fact]
    public void SavePointRefusesDuringAMissionAndOnAHorse()
    {
        SaveLoadScript.newGame = false;
        MainMap();
        GameInit.MissionStarted = true;
        // During a mission the refusal goes to the bottom line and no dialog opens.
        Scenes.SavePoint.SendMessage("OnTriggerEnter", Scenes.Player);
        Assert.Equal(("Can't save during\na mission", false), (GameInit.MsgTxtB, GameInit.ShowMsg));
        // With CamSrc.PlinCar set, the save point does nothing at all.
        GameInit.MissionStarted = false; CamSrc.PlinCar = true;
        Scenes.SavePoint.SendMessage("OnTriggerEnter", Scenes.Player);
        Assert.False(GameInit.ShowMsg);
        CamSrc.PlinCar = false;
        Scenes.SavePoint.SendMessage("OnTriggerEnter", Scenes.Player);
        Assert.Equal("\nSave current\ngame progress?", GameInit.MsgTxt);
        // Answering No writes no save, and decide is back to 0.
        Scenes.Game.DecideNo();
        Engine.Run(0.3f);
        Assert.False(PlayerPrefs.HasKey("plmney"));
        Assert.Equal(0, GameInit.decide);
    }

    [Fact]
    public void DialogAnswersByTouchFireAndJumpAndMessagesHideAfterSevenSeconds()
    {
        SaveLoadScript.newGame = false;
        MainMap();
        var yes = Scenes.YesButton.GetComponent<GUITexture>();
        // The Yes texture is placed at the viewport centre with a 100-pixel inset around it, which
        // the touch is aimed at.
        yes.transform.position = new Vector3(0.5f, 0.5f, 0);
        yes.pixelInset = new Rect(-50, -50, 100, 100);
        var answers = new System.Action[]
        {
            () => Input.SetTouches(new Touch { position = new Vector2(480, 320), phase = TouchPhase.Began }),
            () => { Input.Press("Fire1"); Engine.Step(); Input.Release("Fire1"); },
            () => { Input.Press("Jump"); Engine.Step(); Input.Release("Jump"); },
        };
        // Touch and Fire1 give decide 1, Jump gives decide 2.
        int[] expected = { 1, 1, 2 };
        for (int i = 0; i < answers.Length; i++)
        {
            // Raising ShowMsg shows the question, enables Yes and pauses time.
            GameInit.ShowMsg = true; GameInit.MsgTxt = "Question " + i;
            Engine.Step();
            Assert.Equal(("Question " + i, true, 0f), (Scenes.DialogText.text, yes.enabled, Time.timeScale));
            answers[i]();
            Engine.Step();
            // Each answer hides the dialog, records decide and restores time scale 1.
            Assert.Equal((false, expected[i], 1f), (GameInit.ShowMsg, GameInit.decide, Time.timeScale));
            // decide is cleared by hand, because the dialog leaves it set.
            GameInit.decide = 0;
        }

        GameInit.MsgTxtB = "Hello"; GameInit.ShowMsgB = true;
        Engine.Step();
        Assert.Equal("Hello", Scenes.MessageText.text);
        // The bottom message stays up at 6.9 s and is gone by 7.1 s; its text is emptied on the
        // next step.
        Engine.Run(6.9f);
        Assert.True(GameInit.ShowMsgB);
        Engine.Run(0.2f);
        Assert.False(GameInit.ShowMsgB);
        Engine.Step();
        Assert.Equal("", Scenes.MessageText.text);

        var popup = new GameObject("Popup");
        var close = Scenes.Make<BtnCloseMsg>("Close");
        close.gameObject.AddComponent<GUITexture>();
        close.ObjToClose = popup;
        // The close button destroys the object it is given.
        close.SendMessage("OnMouseDown");
        Engine.Step();
        Assert.False(popup);
    }
}
