using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's scenes with the start's own commands. The engine's statics are shared.</summary>
static class Game
{
    static Game()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
    }

    public static void Load(string scene)
    {
        Engine.quit = false;
        Time.timeScale = 1;
        Engine.Load(scene);
        Run("wait 0.05");
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public static string Run(params string[] commands)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        foreach (var command in commands) Program.Exec(command);
        Console.SetOut(console);
        return printed.ToString();
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static string Tap(string name)
    {
        var point = Camera.main.WorldToScreenPoint(Find(name).transform.position);
        return Run(FormattableString.Invariant($"tap {point.x} {point.y}"));
    }
}
