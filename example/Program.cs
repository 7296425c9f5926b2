/*
 * Plays a scripted session against the engine and prints each event, stamped with a clock that
 * advances 0.02 s per frame. Main starts from an empty prefs file, registers the scenes and loads
 * the logo. It then alternates between poking objects with SendMessage or touches and running
 * frames through Frames, which calls Report whenever the level index changes or scripts threw, so
 * every scene switch is printed as it happens. Each printed value is read from the game's objects
 * and static fields after the frames have run.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays one session the way a phone would: launch, logo, menu, a new game, a walk to the save
/// point, a save, quitting to the logo, and Continue. Every line printed is read off the game.
/// </summary>
public static class Program
{
    static float clock;

    static void Say(string what) { Console.WriteLine($"[{clock,6:F2}s] {what}"); }

    static void Frames(float seconds)
    {
        // The 1e-4 margin keeps float drift from adding a frame: five steps of 0.02 can sum to
        // just under 0.1, and without the margin Frames(0.1f) would run a sixth.
        for (float t = 0; t < seconds - 1e-4f; t += 0.02f)
        {
            int level = Application.loadedLevel;
            Engine.Step(0.02f);
            clock += 0.02f;
            if (Application.loadedLevel != level || Engine.Errors.Count > 0) Report();
        }
    }

    static void Report()
    {
        foreach (var e in Engine.Errors) Say("error: " + e.Message);
        Engine.Errors.Clear();
        Say($"scene {Application.loadedLevel} loaded: {Application.loadedLevelName}");
    }

    public static void Main()
    {
        string prefs = Path.Combine(AppContext.BaseDirectory, "player.prefs");
        // Deleting the file first means the menu finds no saved mission, so the first menu visit
        // reports no saved progress.
        File.Delete(prefs);
        Engine.Reset(prefs);
        Scenes.Register();
        Say("launch");
        Engine.LoadScene(Scenes.Logo);
        // LoadScene builds the scene without stepping a frame, so this first load is reported here
        // rather than by Frames.
        Report();
        Frames(5f);

        Say($"New Game clicked (saved progress: {!SaveLoadScript.newGame})");
        Scenes.NewGameButton.SendMessage("OnMouseUp");
        Frames(2.5f);
        Say($"new game: help shown {Scenes.Game.helpUi.activeSelf}, time scale {Time.timeScale}, money {GameInit.Money}$");
        Scenes.Game.UnPause();
        Say($"unpaused: time scale {Time.timeScale}");

        var player = Scenes.Player.transform;
        Say($"player at {player.position}");
        var stick = Scenes.Stick.ButtonBG_TouchPad.position;
        Input.SetTouches(new Touch { fingerId = 1, position = stick, phase = TouchPhase.Began });
        Frames(0.02f);
        int steps = 0;
        // The step counter ends the walk after 500 frames even if the save point is never reached.
        while (Vector3.Distance(player.position, Scenes.SavePoint.transform.position) > 1.5f && steps++ < 500)
        {
            // The finger holds the stick pushed up: the player walks away from the camera.
            Input.SetTouches(new Touch { fingerId = 1, position = stick + new Vector3(0, 80, 0), phase = TouchPhase.Moved });
            Frames(0.02f);
        }
        Say($"walked with the joystick to {player.position}");

        Scenes.SavePoint.SendMessage("OnTriggerEnter", Scenes.Player);
        Frames(0.1f);
        Say($"dialog: {Scenes.DialogText.text.Replace("\n", " ").Trim()} (time scale {Time.timeScale})");
        Scenes.YesButton.SendMessage("OnMouseDown");
        Frames(0.5f);
        Say($"message: {Scenes.MessageText.text} (saved x {PlayerPrefs.GetInt("playrposx")}, z {PlayerPrefs.GetInt("playrposz")})");

        Scenes.Game.QuitGame();
        Frames(0.1f);
        Say($"dialog: {Scenes.DialogText.text.Replace("\n", " ").Trim()}");
        Scenes.YesButton.SendMessage("OnMouseDown");
        Frames(5f);

        Say($"Continue clicked (saved progress: {!SaveLoadScript.newGame})");
        Scenes.ContinueButton.SendMessage("OnMouseUp");
        Frames(2.5f);
        Say($"continued: player at {Scenes.Player.transform.position}, money {GameInit.Money}$, help shown {Scenes.Game.helpUi.activeSelf}");
    }
}
