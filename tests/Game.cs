using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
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

    /// <summary>The game with only the given ones of Boss, Manufacture and Ejector running, no enemies,
    /// score 0 and speed 0.2.</summary>
    public static void Start(params Type[] running)
    {
        Load("Loading");
        foreach (var part in new Behaviour[] { Get<Boss>(), Get<Manufacture>(), Get<Ejector>() }) part.enabled = running.Contains(part.GetType());
        foreach (var enemy in YieldEnemy.instance.pools.Values.SelectMany(p => p)) enemy.SetActive(false);
        Life.instance.scoreValue = 0;
        Ejector.ejector.speed = 0.2f;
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
    public static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;
    public static T Get<T>() => Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    public static FieldInfo Hidden<T>(string name) => typeof(T).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
    public static GameObject[] Active(string pool) => YieldEnemy.instance.pools[pool].Where(o => o.activeSelf).ToArray();
    public static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f);

    /// <summary>Takes an object from the named pool, as the spawners do, and runs a frame.</summary>
    public static GameObject Spawn(string pool, float x, float y, float z)
    {
        var enemy = YieldEnemy.instance.Getobj(pool);
        enemy.transform.position = new Vector3(x, y, z);
        enemy.SetActive(true);
        Run("wait 0.02");
        return enemy;
    }

    public static string Tap(string name) => Tap(Find(name));

    public static string Tap(GameObject target)
    {
        var point = Camera.main.WorldToScreenPoint(target.transform.position);
        return Run(FormattableString.Invariant($"tap {point.x} {point.y}"));
    }
}
