using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in keeps one scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and empty PlayerPrefs, and plays the host's part itself.
/// </summary>
public abstract class SceneTest
{
    readonly StringWriter console = new StringWriter();

    protected SceneTest()
    {
        Engine.Reset();
        Console.SetOut(console);
    }

    protected static GameObject Make(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

    protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new() => Make(name, tag).AddComponent<T>();

    protected static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    protected static void Steps(int frames, float seconds = 0.25f)
    {
        for (int frame = 0; frame < frames; frame++) Engine.Step(seconds);
    }

    /// <summary>How many times Debug.Log has printed the line.</summary>
    protected int Said(string line) => console.ToString().Split(line).Length - 1;
}
