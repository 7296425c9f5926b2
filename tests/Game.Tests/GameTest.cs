using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh launch: no objects, no prefs, the game's statics as at start.</summary>
public abstract class GameTest : IDisposable
{
    static readonly List<(FieldInfo field, object value)> initial = typeof(GameInit).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToList();

    protected GameTest() { Launch(null); }

    /// <summary>A script that threw means the scene was built short: the test fails.</summary>
    public void Dispose() { AssertNoErrors(); }

    static void AssertNoErrors() { Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors)); }

    /// <summary>Starts the game again, as a phone does: statics fresh, prefs read from the file.
    /// A script that threw before the relaunch fails the test first.</summary>
    protected static void Relaunch(string prefsFile)
    {
        AssertNoErrors();
        Launch(prefsFile);
    }

    static void Launch(string prefsFile)
    {
        Engine.Reset(prefsFile);
        foreach (var (field, value) in initial) field.SetValue(null, value);
        Screen.width = 960; Screen.height = 640;
    }

    /// <summary>A camera tagged MainCamera, as every scene has.</summary>
    protected static Camera MainCamera()
    {
        var cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
        return cam;
    }

    /// <summary>The player: tagged Player, with a collider for triggers to report.</summary>
    protected static Collider Player(Vector3 position)
    {
        var player = Make<CharacterController>("Player");
        player.tag = "Player";
        player.transform.position = position;
        return player;
    }

    protected static T Make<T>(string name = null) where T : Component
    {
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }
}
