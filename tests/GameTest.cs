using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Shared setup: the example's scenes registered, time running, no key held, Manager and the saved
// checkpoint cleared, and standard output captured.
public abstract class GameTest
{
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(Output);
        Scenes.Register();
        Time.timeScale = 1;
        Host.SetAxis("Horizontal", 0);
        Host.SetButton("Jump", false);
        Host.SetKey(KeyCode.UpArrow, false);
        Host.SetKey(KeyCode.Escape, false);
        Manager.Instance.stagenum = 1;
        Manager.Instance.isPause = false;
        Manager.Instance.isCheckPoint = false;
        PlayerPrefs.DeleteKey("savedX");
        PlayerPrefs.DeleteKey("savedY");
    }

    // Loads the scene and runs its first frame.
    protected static void Load(string scene)
    {
        Host.Load(scene);
        Run(Host.Frame);
    }

    // A layout of the test's own, for scripts that no scene holds.
    protected static void Layout(Action layout)
    {
        Host.Register("Test", layout);
        Load("Test");
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Host.Frame); i++)
            Host.Step();
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    // Holds the key for one frame, then releases it for one.
    protected static void Press(KeyCode key)
    {
        Host.SetKey(key, true);
        Run(Host.Frame);
        Host.SetKey(key, false);
        Run(Host.Frame);
    }

    protected static void Click(string name)
    {
        Host.Click(Find(name));
        Run(Host.Frame);
    }
}
