using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh device (no PlayerPrefs) with the program's output captured.
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    int read;

    protected Play()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Constants.isSteeringWheel = Constants.isSteertilt = false;
        Console.SetOut(output);
    }

    // No exception was printed on the way.
    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", output.ToString());
    }

    // A new run of the program: statics as at load, scene 0 started; PlayerPrefs stay.
    protected void Begin()
    {
        Engine.Reset();
        foreach (FieldInfo f in typeof(AdsManager).GetFields(BindingFlags.Public | BindingFlags.Static))
            if (f.FieldType == typeof(int))
                f.SetValue(null, 0);
        AdsManager.isGGShow = true;
        MainMenuScipt.isSplashShown = false;
        Scenes.Start();
        Output();
    }

    // A new run that goes straight to the game level.
    protected void Level(int level)
    {
        Begin();
        PlayerPrefs.SetInt("levelno", level);
        SceneManager.LoadScene(3);
        Run("wait 0.1");
    }

    // The start's commands; returns what was printed since the last call.
    protected string Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
        return Output();
    }

    protected string Output()
    {
        string all = output.ToString(), text = all.Substring(read);
        read = all.Length;
        return text;
    }

    protected static int Count(string text, string line)
    {
        return Regex.Matches(text, "^" + Regex.Escape(line) + "$", RegexOptions.Multiline).Count;
    }

    protected static int Scene()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }

    protected static string Shown(string name)
    {
        return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }
}
