/*
 * Engine.Load runs one of the builders registered here, which creates that scene's objects from
 * scratch and points the game scripts' public fields at them. Small helpers place objects at
 * positions local to a parent, give them box colliders scaled with their parents, bodies and
 * labels, and record buttons. Buttons maps each button name to its object and press action. Menu
 * and Game clear it first, so Program's press command only reaches buttons of the current scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes from the real scripts, wired through their public fields. Prefabs are
/// inactive objects the scene holds. The menu's camera shows x and y from -50 to 50 (screen 0 to
/// 1000); the game's camera looks down -z from behind the turret and shows 60 units.
/// </summary>
public static class Scenes
{
    /// <summary>The buttons of the current scene: the object on the screen and what a press calls.</summary>
    public static readonly Dictionary<string, (GameObject button, Action press)> Buttons = new Dictionary<string, (GameObject, Action)>();

    public static void Register()
    {
        Engine.Register("Op", () => Add<Op>(Make("Op")));
        Engine.Register("Interface", Menu);
        Engine.Register("Loading", Game);
    }

    /// <summary>
    /// The transform is parented with worldPositionStays false, so x, y and z are local to the
    /// parent: Make("Sound", pause, 0, 3) sits 3 units up the pause panel's own y axis.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag, activeSelf = active };
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    /// <summary>
    /// Size is given in the object's local units and the collider scales it by lossyScale, so a
    /// 200×100×10 box under the 0.1-scaled canvas covers 20×10×1 world units.
    /// </summary>
    static GameObject Box(GameObject go, float x, float y, float z, bool trigger = false)
    {
        var c = Add<Collider>(go);
        c.size = new Vector3(x, y, z);
        c.isTrigger = trigger;
        return go;
    }

    static Rigidbody Body(GameObject go, float mass = 1)
    {
        var body = Add<Rigidbody>(go);
        body.mass = mass;
        return body;
    }

    static Text Label(string name, GameObject parent, float x, float y, string text)
    {
        var label = Add<Text>(Make(name, parent, x, y));
        label.text = text;
        return label;
    }

    static GameObject Button(string name, GameObject parent, float x, float y, Action press)
    {
        var button = Make(name, parent, x, y);
        Buttons[name] = (button, press);
        return button;
    }

    static void Menu()
    {
        // Clearing first keeps the previous scene's actions out of reach of press.
        Buttons.Clear();
        Add<Camera>(Make("Main Camera", null, 0, 0, -100, tag: "MainCamera")).orthographicSize = 50;
        var camera = Box(Make("camera", null, 0, 0, -105), 6, 6, 6);
        // The canvas is built directly because it needs a RectTransform. With its 0.1 scale, a
        // child at canvas (-350, 400) lands at world (-35, 40), which the menu camera, at 10
        // pixels per unit, puts at screen (150, 900).
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1000, 1000);
        canvas.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        var play = Box(Make("Play", canvas), 200, 100, 10);
        var exit = Box(Make("Exit", canvas), 200, 100, 10);
        var move = Add<WidthMove>(exit);
        move.speed = 30;
        move.enabled = false;
        var aboutUs = Box(Make("AboutUs", canvas), 200, 100, 10);
        var menu = Add<Interface>(canvas);
        menu.Play = play;
        menu.Exit = exit;
        menu.AboutUs = aboutUs;
        menu.Score_Max = Label("Score_Max", canvas, -350, 400, "");
        menu.Score_Min = Label("Score_Min", canvas, -350, 350, "");
        // The panel is inactive, so its close button fails Program's active check and "press
        // close" prints "not here" until the panel is shown.
        menu.aboutUs = Make("About", canvas, 0, 0, -30, false);
        Box(Button("close", menu.aboutUs, 400, 400, menu.AboutUs_Set), 100, 100, 10);
        var bullet = Make("Play_bullet", active: false);
        Body(bullet);
        Box(bullet, 2, 2, 2);
        var join = Add<JoinGame>(bullet);
        join.buttle = play;
        join.set = aboutUs;
        join.exit = exit;
        join.camear = camera;
        menu.Play_bullet = bullet;
    }

    static void Game()
    {
        Buttons.Clear();
        // Turned 180° about y, the camera's forward is -z and its right is -x. With
        // orthographicSize 30 a pixel is 0.06 units, so the turret at (5.5, 8, 40) shows at screen
        // (500, 433).
        var view = Make("Main Camera", null, 5.5f, 12, 60, tag: "MainCamera");
        view.transform.rotation = Quaternion.Euler(0, 180, 0);
        Add<Camera>(Box(view, 4, 4, 4, true)).orthographicSize = 30;
        // Children of the screen stand at (x, y) * 0.06 world units from the screen's centre.
        var screen = Make("Screen", null, 5.5f, 12, 55);
        // Sharing the camera's rotation makes the screen's local x and y run with screen x and y:
        // the pause button at (-27, 27) shows at pixel (50, 950).
        screen.transform.rotation = view.transform.rotation;
        // The panel is inactive, so Program refuses the slider and the resume, home and exit
        // buttons under it until the panel is shown.
        var pause = Make("Pause", screen, 0, 0, 0, false);
        var sound = Add<Slider>(Make("Sound", pause, 0, 3));
        sound.maxValue = 100;
        sound.value = 100;
        var background = Make("Background", null, 5.5f, 12, -30);
        Add<Renderer>(background);
        var roll = Add<Roll>(background);
        roll.Set = pause;
        roll.Sound = sound;
        Button("pause", screen, -27, 27, roll.Stop);
        Button("resume", pause, -6, -6, roll.Stop_Return);
        Button("home", pause, 6, -6, roll.Go_Home);
        Button("exit", pause, 12, -6, roll.Exit_Game);
        var score = Label("Score", screen, 0, 27, "0");
        var count = Label("Count", screen, 24, 27, "1");

        var turret = Make("Ejector", null, 5.5f, 8, 40);
        Add<AudioSource>(turret);
        var muzzle = Make("Muzzle", turret, 0, 0, -2);
        muzzle.transform.localRotation = Quaternion.Euler(0, 180, 0);
        // This inactive trigger child is centred at world z 10 and reaches from z -20 to 40. While
        // it is active, its ParticleSystem makes physics send OnParticleCollision to every other
        // box that overlaps it, each frame.
        var recruit = Box(Make("Recruit", turret, 0, 0, -30, false, "bullet"), 30, 30, 60, true);
        Add<ParticleSystem>(recruit);
        var ejector = Add<Ejector>(turret);
        ejector.pos = muzzle;
        ejector.Recruit = recruit;
        ejector.speed = 0.2f;
        Button("attack", screen, 21, -27, ejector.big_RecruitSwitch);
        var stick = Make("Rocker", screen, -21, -21);
        var handle = new GameObject("Handle", typeof(RectTransform));
        handle.transform.SetParent(stick.transform, false);
        ((RectTransform)handle.transform).sizeDelta = new Vector2(2, 2);
        Add<Rocker>(stick).content = (RectTransform)handle.transform;

        var bullet = Box(Make("Bullet", active: false, tag: "bullet"), 0.6f, 0.6f, 0.6f);
        var move = Add<Move>(bullet);
        move.rb = Body(bullet);
        move.speed = 40;
        Add<Recyling>(bullet).time = 2;
        var bullets = Add<YieldButtle>(Make("YieldButtle"));
        bullets.bulletObj = bullet;
        bullets.Buttle = Make("Bullets");

        // The pools stand tilted by -25 degrees, so a Cube group's forced tilt of 25 leaves it level.
        var enemies = Make("YieldEnemy");
        enemies.transform.rotation = Quaternion.Euler(-25, 0, 0);
        var pools = Add<YieldEnemy>(enemies);
        void Pool(GameObject prefab, int size) => pools.design.Add(new YieldEnemy.Son { name = prefab.name, precast = prefab, size = size });
        var group = Make("Cube", active: false);
        var forward = Add<WidthMove>(group);
        forward.trans = "Move";
        forward.speed = 3;
        Add<Return>(group);
        for (int i = 0; i < 10; i++)
        {
            var cube = Box(Make("cube", group, tag: "cube1"), 1.5f, 1.5f, 1.5f);
            Body(cube);
            Add<Renderer>(cube);
        }
        Pool(group, 8);
        var boss = Box(Make("Boss", active: false, tag: "Boss"), 6, 16, 4);
        boss.transform.localRotation = Quaternion.Euler(25, 0, 0);
        // Under the elastic exchange, a mass-1 bullet at speed 40 hitting this mass-50 boss gives
        // the boss 80/51 ≈ 1.57 and sends the bullet back at about -38.4.
        Body(boss, 50);
        Add<Boss_move>(boss);
        Pool(boss, 2);
        var rotBoss = Box(Make("RotBoss", active: false, tag: "Rot"), 10, 10, 10);
        // With mass 1000, the same bullet hit gives this body only 80/1001 ≈ 0.08 units per
        // second.
        Body(rotBoss, 1000);
        var drift = Add<WidthMove>(rotBoss);
        drift.trans = "Move";
        drift.speed = 2;
        Add<RotBoss>(rotBoss);
        Pool(rotBoss, 2);
        var assassin = Box(Make("Assassin", active: false), 2, 2, 2);
        Body(assassin);
        Add<AudioSource>(assassin);
        Add<Renderer>(assassin);
        Add<Assassin>(assassin);
        var chase = Add<WidthMove>(assassin);
        chase.trans = "Assassin";
        chase.speed = 20;
        Pool(assassin, 3);
        foreach (var effect in new[] { "Boom", "ZBoss_Appear", "Boss_Appear", "RotBoss_Boom" })
        {
            var e = Make(effect, active: false);
            Add<Recyling>(e).time = 1;
            Pool(e, 3);
        }

        var spawn = Make("Spawn", null, 5.5f, 8, -5);
        // Ten slots in two rows of five: x = i % 5 × 2 − 4 runs from −4 to 4 and z = i / 5 × −2 is
        // 0 and then −2, so slot 7 sits at local (0, 0, −2).
        for (int i = 0; i < 10; i++) Make("slot", spawn, i % 5 * 2 - 4, 0, i / 5 * -2);
        Add<Manufacture>(Make("Manufacture")).position = spawn;
        // This is a second object named "Boss"; while the Boss prefab stays inactive,
        // GameObject.Find("Boss") returns this one.
        Add<Boss>(Make("Boss"));
        // These trigger boxes carry no body, so physics reports them only against objects that
        // have one.
        var life = Add<Life>(Box(Make("Life", null, 5.5f, 10, 15), 50, 40, 50, true));
        life.score = score;
        Add<Del>(Box(Make("Del", null, 5.5f, 10, 35), 60, 60, 2, true)).over = Make("Over", screen, 0, 0, 0, false);
        // With no script here, only the object entering this slab from z 20 to 28 receives an
        // OnTriggerEnter.
        Box(Make("bulletTime", null, 5.5f, 10, 24), 60, 60, 8, true);

        var defense = Make("Defense", null, 5.5f, 8, 40);
        // Shield starts inactive, so the RotBoss on Spinner gets no Awake or Start until Shield is
        // shown, yet the shield button calls its Defense directly at any time.
        var spinner = Make("Spinner", Make("Shield", defense, active: false));
        Body(spinner);
        var shield = Add<RotBoss>(spinner);
        shield.de = false;
        shield.defense = defense;
        shield.Score = count;
        Button("shield", screen, 27, -27, shield.Defense);
    }
}
