// Stands in for part of the Unity engine: time, input, saved values, sound, rendering state and the UI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Every call rewrites the whole file at once, while Unity writes PlayerPrefs to storage only
    /// on PlayerPrefs.Save or when the application quits.
    /// </summary>
    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static bool simulateMouseWithTouches, multiTouchEnabled;
        public static Vector3 mousePosition;
        static readonly List<Touch> touches = new List<Touch>();
        static bool pressed;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;

        /// <summary>For the start: a touch for the next frame, which also moves the mouse there and presses its button.</summary>
        public static void Tap(Vector2 point)
        {
            touches.Add(new Touch { position = point });
            mousePosition = point;
            pressed = true;
        }

        internal static void EndFrame() { touches.Clear(); pressed = false; }
    }

    /// <summary>Ints kept in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;
        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Handheld
    {
        /// <summary>
        /// Prints the word vibrate instead of vibrating the device as Unity does.
        /// </summary>
        public static void Vibrate() => Console.WriteLine("vibrate");
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The tooltip text is dropped here, while Unity's attribute keeps it in its tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip) { }
    }

    public class Material
    {
        public Color32 color;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : new Vector2();
    }

    public class Renderer : Component
    {
        Material own;
        /// <summary>Each renderer's own material, made when first asked for.</summary>
        public Material material => own ??= new Material();
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// This is a settable field that only Play sets and nothing clears, while in Unity
        /// isPlaying is read-only and turns false when the clip stops.
        /// </summary>
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Named by Ejector's usings only.</summary>
    public class AudioMixer { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The named scene replaces the current one at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1;
        float current;
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        protected virtual void Start() { }
        /// <summary>Moves the content by the drag's delta.</summary>
        public virtual void OnDrag(EventSystems.PointerEventData eventData) => content.anchoredPosition += eventData.delta;
        protected virtual void SetContentAnchoredPosition(Vector2 position) => content.anchoredPosition = position;
    }
}
