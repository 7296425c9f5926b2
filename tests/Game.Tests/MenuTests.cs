/*
 * Builds the main menu as scene 1 around one MenuController button and checks what each MenuId
 * does: 1 starts a new game, asking first when a save exists, 2 continues only with a save, 3
 * shows a message. The last two tests check that SaveLoadScript reads saved prefs on a fresh
 * launch and falls back to the new-game loadout without them.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The main menu's New Game and Continue, and saved progress loading.</summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Set inside the scene builder, so it always points at the button of the most recent
    /// LoadScene.
    /// </summary>
    MenuController button;

    /// <summary>
    /// The button starts kinematic with its message and click blocker hidden; the Step after
    /// loading lets the scene's scripts run once before the test clicks.
    /// </summary>
    void MenuScene(int menuId)
    {
        Engine.RegisterScene(1, "MainMenu", () =>
        {
            Make<SaveLoadScript>();
            MainCamera().transform.position = new Vector3(0, 0, -10);
            button = Make<MenuController>("Button");
            button.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            button.gameObject.AddComponent<AudioSource>().clip = new AudioClip("Click", 0.3f);
            button.MenuId = menuId;
            button.msgUI = new GameObject("Msg");
            button.clickDisabler = new GameObject("ClickDisabler");
            button.msgUI.SetActive(false);
            button.clickDisabler.SetActive(false);
        });
        Engine.LoadScene(1);
        Engine.Step();
    }

    [Fact]
    public void NewGameWithoutASaveGoesToTheIntro()
    {
        MenuScene(1);
        Assert.True(SaveLoadScript.newGame);
        button.SendMessage("OnMouseUp");
        // A new-game click releases the button's rigidbody at once; the intro is requested between
        // 1.4 and 1.6 s.
        Assert.False(button.GetComponent<Rigidbody>().isKinematic);
        Engine.Run(1.4f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("SceneIntro", Application.loadedLevelName);
    }

    [Fact]
    public void NewGameOverASaveAsksThenWritesTheStartingLoadout()
    {
        // GameTest launches with a null prefs path, so these values stay in memory only; they
        // still count as a save, so the click asks instead of loading.
        PlayerPrefs.SetInt("actmission", 4);
        PlayerPrefs.SetInt("gunb", 1);
        MenuScene(1);
        button.SendMessage("OnMouseUp");
        Assert.True(button.msgUI.activeSelf);
        Assert.True(button.clickDisabler.activeSelf);
        Engine.Run(2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);

        // Confirming through NewGame requests the intro within 1.8 s and overwrites the saved
        // mission, second gun and ammo with the starting values.
        button.SendMessage("NewGame");
        Engine.Run(1.8f);
        Assert.Equal("SceneIntro", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("actmission"));
        Assert.Equal(0, PlayerPrefs.GetInt("gunb"));
        Assert.Equal(120, PlayerPrefs.GetInt("gunammoa"));
        Assert.True(SaveLoadScript.newGame);
    }

    [Fact]
    public void ContinueLoadsOnlyWithASave()
    {
        MenuScene(2);
        button.SendMessage("OnMouseUp");
        Engine.Run(2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);

        // Loading the scene again gives a new button; with actmission saved, Continue requests
        // LoadingScene within 1.6 s.
        PlayerPrefs.SetInt("actmission", 2);
        MenuScene(2);
        button.SendMessage("OnMouseUp");
        Engine.Run(1.6f);
        Assert.Equal("LoadingScene", Application.loadedLevelName);
    }

    [Fact]
    public void MessageButtonShowsItsMessageAndEscapeQuits()
    {
        MenuScene(3);
        button.SendMessage("OnMouseUp");
        Assert.True(button.msgUI.activeSelf);
        Assert.True(button.GetComponent<AudioSource>().isPlaying);
        Assert.False(Application.quitRequested);
        // Press takes the lower-case name that Input derives from KeyCode.Escape, so both key
        // queries see it on the next Step.
        Input.Press("escape");
        Engine.Step();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ProgressSavedAtASavePointLoadsOnTheNextLaunch()
    {
        // Deleting first stops a file left by an earlier failed run from starting this launch with
        // a save.
        string file = Path.Combine(Path.GetTempPath(), "menu-test.prefs");
        File.Delete(file);
        Relaunch(file);
        MainCamera();
        var player = Player(Vector3.zero);
        var save = Make<SavePoint>();
        save.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        save.tmpflag = new GameObject("Flag");
        save.transform.position = new Vector3(12.7f, 3f, -40.2f);
        var yes = Make<BtnYesNoScr>("Yes");
        yes.gameObject.AddComponent<GUITexture>();
        GameInit.Money = 250;
        SaveLoadScript.gunb = 1; SaveLoadScript.gunammob = 30; SaveLoadScript.horseshoemap = 1;
        SaveLoadScript.shoec = 1; SaveLoadScript.actmission = 3; SaveLoadScript.plhat = 2;
        Engine.Step();

        // Entering the save point pauses the game with timeScale 0 while it asks; pressing Yes
        // saves and reports Game Saved.
        save.SendMessage("OnTriggerEnter", player);
        Engine.Run(1f);
        Assert.Equal(0f, Time.timeScale);
        yes.SendMessage("OnMouseDown");
        Engine.Run(0.3f);
        Assert.Equal("Game Saved", GameInit.MsgTxtB);

        // Relaunching resets the statics, so money reads 0 until the menu's SaveLoadScript loads
        // the file.
        Relaunch(file);
        Assert.Equal(0, SaveLoadScript.plmney);
        Engine.RegisterScene(1, "MainMenu", () => Make<SaveLoadScript>());
        Engine.LoadScene(1);
        Engine.Step();
        Assert.False(SaveLoadScript.newGame);
        Assert.Equal(250, SaveLoadScript.plmney);
        Assert.Equal((1, 30, 1, 1, 3, 2), (SaveLoadScript.gunb, SaveLoadScript.gunammob, SaveLoadScript.horseshoemap,
            SaveLoadScript.shoec, SaveLoadScript.actmission, SaveLoadScript.plhat));
        Assert.Equal((11f, 3f, -40f), (SaveLoadScript.playrposx, SaveLoadScript.playrposy, SaveLoadScript.playrposz));
        File.Delete(file);
    }

    [Fact]
    public void WithoutASaveTheMenuStartsTheNewGameLoadout()
    {
        // An audio setting alone is not a save, so newGame stays true; the statics set to 7 and 3
        // beforehand show that the loadout overwrites them.
        PlayerPrefs.SetInt("gmaudio", 0);
        Engine.RegisterScene(1, "MainMenu", () => Make<SaveLoadScript>());
        SaveLoadScript.actmission = 7; SaveLoadScript.gunammoa = 3;
        Engine.LoadScene(1);
        Engine.Step();
        Assert.True(SaveLoadScript.newGame);
        Assert.Equal((1, 1, 1, 120, 0), (SaveLoadScript.actmission, SaveLoadScript.actrace, SaveLoadScript.guna,
            SaveLoadScript.gunammoa, SaveLoadScript.plmney));
        Assert.Equal((0, 0, 0), (SaveLoadScript.musicenable, SaveLoadScript.shadows, SaveLoadScript.noads));
    }
}
