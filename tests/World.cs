using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs scenes the way the example does, and keeps what the stand-in prints.</summary>
public static class World
{
    static readonly StringWriter output = new StringWriter();
    static readonly HashSet<string> held = new HashSet<string>();

    static World()
    {
        Console.SetOut(output);
    }

    /// <summary>A scene of the example's build list.</summary>
    public static void Load(int index)
    {
        Load(Scenes.Build, index);
    }

    /// <summary>A scene that build makes.</summary>
    public static void Load(Action build)
    {
        Load(_ => build(), 0);
    }

    static void Load(Action<int> builder, int index)
    {
        foreach (string name in held)
        {
            Input.SetAxis(name, 0f);
        }
        Engine.BuildScene = builder;
        Engine.LoadScene(index);
        Printed();
    }

    /// <summary>The example's level, after its first 30 frames.</summary>
    public static void Level()
    {
        Load(1);
        Step(30);
    }

    public static GameObject[] All(string name)
    {
        return Engine.Objects.Where(g => g.name == name).ToArray();
    }

    public static void Hold(string name, float value = 1f)
    {
        held.Add(name);
        Input.SetAxis(name, value);
    }

    public static void Release(string name)
    {
        Input.SetAxis(name, 0f);
    }

    public static void Press(string name)
    {
        Hold(name);
        Engine.Step();
        Release(name);
    }

    public static void Step(int frames = 1)
    {
        Engine.Step(frames);
    }

    /// <summary>Puts an object of the scene at (x, y).</summary>
    public static void Place(string name, float x, float y)
    {
        Find(name).transform.position = new Vector3(x, y);
    }

    public static GameObject Find(string name)
    {
        return Engine.Objects.First(g => g.name == name);
    }

    public static T Find<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    /// <summary>What the stand-in printed since the last call (sounds, scene loads, quit).</summary>
    public static string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }
}
