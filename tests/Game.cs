using System;
using System.Globalization;
using System.IO;
using System.Linq;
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

    /// <summary>The scene's first component of that type.</summary>
    public static T Get<T>() => Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    /// <summary>The game with the given spawners off, no enemies, score 0 and speed 0.2.</summary>
    public static void Quiet(params Behaviour[] off)
    {
        foreach (var spawner in off) spawner.enabled = false;
        foreach (var enemy in YieldEnemy.instance.pools.Values.SelectMany(p => p)) enemy.SetActive(false);
        Life.instance.scoreValue = 0;
        Ejector.ejector.speed = 0.2f;
    }

    public static string Tap(string name)
    {
        var point = Camera.main.WorldToScreenPoint(Find(name).transform.position);
        return Run(FormattableString.Invariant($"tap {point.x} {point.y}"));
    }
}
