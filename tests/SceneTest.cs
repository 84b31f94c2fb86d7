using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's scene on a first play, runs it by the host's commands and reads what it prints.
public abstract class SceneTest : IDisposable
{
    readonly TextWriter _console = Console.Out;
    readonly StringWriter _out = new StringWriter();

    protected SceneTest()
    {
        Console.SetOut(_out);
        // Wiped only here, so each test is a first play, while Start keeps the saves.
        PlayerPrefs.DeleteAll();
        Start();
    }

    // a new start of the program: the saved values stay, what lives in the process is new
    protected void Start()
    {
        Engine.Unload();
        // Static AdColony callbacks from the previous scene are dropped so they cannot reach the
        // unloaded one.
        foreach (FieldInfo f in typeof(AdColony.Ads).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
        GooglePlay._isLoadOnce = true;
        Scene.Build();
    }

    // what the commands printed
    protected string Run(params string[] commands)
    {
        foreach (string c in commands) Host.Do(c);
        string printed = _out.ToString();
        // Cleared so each Run returns only what its own commands printed.
        _out.GetStringBuilder().Clear();
        return printed;
    }

    protected static int State { get { return MainGame.instance._state; } }

    protected static string Text(string name) { return GameObject.Find(name).GetComponent<tk2dTextMesh>().text; }

    public void Dispose() { Console.SetOut(_console); }
}
