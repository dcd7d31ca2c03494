/*
 * Each line of standard input becomes either an input event followed by engine frames of 1/60 s,
 * or a printout of the scene. Main fixes the culture, registers the scene builders and loads "Op"
 * before it reads any input. It then loops until input ends or Engine.quit is set. Exec splits
 * each line into words and dispatches on the first word; a command whose guard fails, such as drag
 * with no active rocker, falls through to default and prints "not here".
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scenes, loads the intro and runs the commands of standard input, one a line,
/// at 60 frames a second.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // With the invariant culture, parsed numbers and the numbers interpolated by Status and
        // Look use a dot as the decimal separator, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Load("Op");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Exec(line);
    }

    public static void Exec(string line)
    {
        // Runs of spaces are dropped, so a blank line gives no words, FirstOrDefault yields null
        // and the null case does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing word throws IndexOutOfRangeException and a non-number throws FormatException;
        // Exec catches neither.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words.FirstOrDefault())
        {
            case "wait":
                // Runs round(seconds × 60) frames: "wait 2.5" gives 150 frames with status lines
                // after frames 60 and 120, and the loop stops early once quit is set.
                for (int frame = 1; frame <= Math.Round(Number(1) * 60) && !Engine.quit; frame++)
                {
                    Step();
                    if (frame % 60 == 0) Console.WriteLine(Status());
                }
                break;
            case "tap":
                Input.Tap(new Vector2(Number(1), Number(2)));
                Step();
                break;
            case "drag" when Rocker.rocker != null && Rocker.rocker.gameObject.activeInHierarchy:
                Rocker.rocker.OnDrag(new PointerEventData { delta = new Vector2(Number(1), Number(2)) });
                Step();
                break;
            // words[1] is read inside the guard, so "press" alone throws; an unknown or inactive
            // button falls to default.
            case "press" when Scenes.Buttons.TryGetValue(words[1], out var button) && button.button.activeInHierarchy:
                Input.Tap(Camera.main.WorldToScreenPoint(button.button.transform.position));
                button.press();
                Step();
                break;
            case "volume" when Engine.objects.Any(o => o.activeInHierarchy && o.GetComponent<Slider>() != null):
                Engine.objects.First(o => o.activeInHierarchy && o.GetComponent<Slider>() != null).GetComponent<Slider>().value = Number(1);
                break;
            case "look":
                Look();
                break;
            case null:
                break;
            default:
                Console.WriteLine("not here: " + line);
                break;
        }
    }

    static void Step()
    {
        // Each step is 1/60 of a real second, which Engine.Frame multiplies by Time.timeScale, so
        // with timeScale 0 frames still run but deltaTime is 0.
        Engine.Frame(1 / 60f);
        if (Engine.quit) Console.WriteLine("quit");
    }

    static string Status()
    {
        var texts = Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<Text>() != null).Select(o => $" {o.name}={o.GetComponent<Text>().text}");
        var status = $"[{Engine.scene}] time={Time.time:0.00} timeScale={Time.timeScale} volume={AudioListener.volume}{string.Concat(texts)}";
        if (Ejector.ejector != null && Ejector.ejector.gameObject.activeInHierarchy) status += $" speed={Ejector.ejector.speed:0.####}";
        // Active objects from all pools are grouped by name, so three active objects named N add "
        // N x3"; inactive pooled objects are left out.
        if (YieldEnemy.instance != null && YieldEnemy.instance.gameObject.activeInHierarchy)
            status += " enemies:" + string.Concat(YieldEnemy.instance.pools.Values.SelectMany(p => p).Where(o => o.activeInHierarchy)
                .GroupBy(o => o.name).Select(g => $" {g.Key} x{g.Count()}"));
        return status;
    }

    static void Look()
    {
        var view = Camera.main;
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var t = o.transform;
            var line = $"{o.name} at {t.position} forward {t.forward}";
            if (view != null) line += $" screen ({view.WorldToScreenPoint(t.position).x:0}, {view.WorldToScreenPoint(t.position).y:0})";
            if (t.localScale.x != 1) line += $" scale {t.localScale.x}";
            if (o.GetComponent<Text>() is Text text) line += $" text \"{text.text}\"";
            if (o.GetComponent<Slider>() is Slider slider) line += $" value {slider.value}";
            if (o.GetComponent<WidthMove>() is WidthMove move) line += $" speed {move.speed}" + (move.enabled ? "" : " (off)");
            if (o.GetComponent<Boss_move>() is Boss_move boss) line += $" number {boss.number}";
            if (o.GetComponent<RotBoss>() is RotBoss rotBoss) line += $" life {rotBoss.life}";
            if (o.GetComponent<Renderer>() is Renderer renderer)
                line += $" color {renderer.material.color} offset {renderer.material.GetTextureOffset("_MainTex")}";
            if (o.GetComponent<AudioSource>() is AudioSource sound && sound.isPlaying) line += " sound played";
            Console.WriteLine(line);
        }
    }
}
