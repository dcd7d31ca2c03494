// Stands in for part of the Unity engine: the scene list, the frame loop, messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Every object of the current scene, prefabs and children included.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit;
        internal static string pending;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double until)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>The objects of the current scene go and the named scene is built, with the mouse at the
        /// screen's corner.</summary>
        public static void Load(string name)
        {
            Input.mousePosition = Vector3.zero;
            foreach (var o in objects.Where(o => o.transform.parent == null)) o.SetActive(false);
            objects.Clear();
            routines.Clear();
            Physics.Clear();
            pending = null;
            scene = name;
            scenes[name]();
        }

        /// <summary>Calls the named message method on each script of an active object.</summary>
        public static void Send(GameObject target, string message, object argument = null)
        {
            if (!target.activeInHierarchy) return;
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList()) Call(script, message, argument);
        }

        static void Call(MonoBehaviour script, string message, object argument = null)
        {
            var key = (script.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        /// <summary>Runs a coroutine to its next yield.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.now + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        /// <summary>One frame of dt real seconds: Awake, Start, FixedUpdate, physics, Update, coroutines, then a pending scene.</summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var s in Live().Where(s => !s.awoken)) { s.awoken = true; Call(s, "Awake"); }
            foreach (var s in Live().Where(s => s.enabled && !s.started)) { s.started = true; Call(s, "Start"); }
            foreach (var s in Live().Where(s => s.enabled)) Call(s, "FixedUpdate");
            Physics.Step(Time.deltaTime);
            foreach (var s in Live()) if (s.enabled && s.gameObject.activeInHierarchy) Call(s, "Update");
            var waiting = routines.ToList();
            routines.Clear();
            foreach (var r in waiting.Where(r => r.owner.gameObject.activeInHierarchy))
                if (Time.now >= r.until) Resume(r.owner, r.routine); else routines.Add(r);
            Input.EndFrame();
            if (pending != null) Load(pending);
        }
    }
}
