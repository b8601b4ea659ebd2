using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and fresh saved settings, the log captured.</summary>
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Engine.Reset();
        Engine.BuildLevel = Scenes.Build;
        Console.SetOut(log);
    }

    protected static void Frame(int count = 1)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(0.02f);
    }

    /// <summary>Wires what the test built and runs its first frame.</summary>
    protected static void Play()
    {
        Engine.Wire();
        Frame();
    }

    protected static void Click(Component button)
    {
        Program.Click(button);
        Frame();
    }

    /// <summary>A button with its script set up by the caller.</summary>
    protected static T Button<T>(string name, Action<T> set) where T : Component, new()
    {
        T button = Scenes.Button<T>(name);
        set(button);
        return button;
    }

    /// <summary>A car's collider, as a trigger meets it.</summary>
    protected static Collider Collider(string tag)
    {
        GameObject car = Scenes.Obj(tag);
        car.tag = tag;
        return car.AddComponent<Collider>();
    }

    protected static string[] Texts(params GUIText[] texts)
    {
        return System.Array.ConvertAll(texts, t => t.text);
    }

    /// <summary>A finger down and, the hold later, up on the button, on Android unless told otherwise.</summary>
    protected static void Tap(Component button, float hold = 0, RuntimePlatform platform = RuntimePlatform.Android)
    {
        Application.platform = platform;
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
        {
            Rect inset = button.guiTexture.pixelInset;
            Input.touches.Add(new Touch { phase = phase, position = new Vector2(inset.x + 1, inset.y + 1) });
            Frame();
            if (phase == TouchPhase.Began)
                Engine.Run(hold);
        }
    }
}
