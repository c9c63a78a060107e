using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the example's scenes on a fresh engine and drives them as a player would.</summary>
public abstract class GameTest : IDisposable
{
    // Starts at "Init", which loads the menu (a scene stands after one frame, what its Awake destroyed after two); prefs are the device's stored preferences, as key, value pairs.
    protected static void Boot(string scene = "Game", params object[] prefs)
    {
        Host.Reset();
        Scenes.Register();
        for (int i = 0; i < prefs.Length; i += 2)
        {
            if (prefs[i + 1] is int n) PlayerPrefs.SetInt((string)prefs[i], n);
            else PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
        }
        Host.Start("Init");
        Host.Frame();
        Host.Frame();
        if (scene != "Game") Load(scene);
    }

    protected static void Load(string scene) => Host.Load(scene);

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string Text(string name) => Find(name).GetComponent<TextMesh>().text;

    protected static int Logged(string text) => Host.output.Count(line => line.Contains(text));

    protected static void Send(string name, string method, object value = null)
    {
        if (value == null) Find(name).SendMessage(method);
        else Find(name).SendMessage(method, value);
        Host.Frame();
    }

    // No script may throw on the way.
    public void Dispose() => Assert.DoesNotContain(Host.output, line => line != null && line.Contains("Exception:"));
}
