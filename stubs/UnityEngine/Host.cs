// Stand-in for the Unity player loop, for the host program (examples/Play) and the tests:
// it builds scenes, runs one frame of a fixed time step, calls the messages by name on the
// most derived method, holds the player's input and records what a frame draws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FixedStep = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static int frameCount;
        internal static double now;
        internal static bool endOfFrame;
        private static int pendingLevel = -1;

        /// <summary>Input: the axes held, the keys down for one frame, and a click point.</summary>
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        public static Vector2? Click;

        /// <summary>What the last frame drew.</summary>
        public static readonly List<Drawing> Drawn = new List<Drawing>();

        /// <summary>Builds a scene by its index, for Application.LoadLevel.</summary>
        public static Action<int> SceneBuilder;

        /// <summary>While a scene is built, Awake waits until it is complete, as in Unity.</summary>
        internal static bool Building;

        /// <summary>A fresh world: no objects, no input, time at zero.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) go.Destroy();
            Axes.Clear();
            KeysDown.Clear();
            Click = null;
            Drawn.Clear();
            frameCount = 0;
            now = 0;
            pendingLevel = -1;
            Time.timeScale = 1f;
            Application.loadedLevel = 0;
            Application.absoluteURL = "";
        }

        /// <summary>Destroys all that is not kept on load, then builds the scene.</summary>
        public static void LoadScene(int index)
        {
            pendingLevel = -1;
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) go.Destroy();
            Application.loadedLevel = index;
            Building = true;
            SceneBuilder(index);
            Building = false;
            foreach (GameObject go in objects.ToList())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToList()) Awaken(c);
        }

        internal static void RequestLevel(int index)
        {
            pendingLevel = index;
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FixedStep * Time.timeScale;
            now += Time.deltaTime;
            foreach (MonoBehaviour b in Live())
                if (!b.started && Running(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            Send("FixedUpdate");
            foreach (Rigidbody r in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList())
                r.transform.position += r.velocity * Time.deltaTime;
            Send("Update");
            foreach (MonoBehaviour b in Live()) b.RunCoroutines(false);
            Send("LateUpdate");
            Drawn.Clear();
            Send("OnGUI");
            endOfFrame = true;
            foreach (MonoBehaviour b in Live()) b.RunCoroutines(true);
            endOfFrame = false;
            KeysDown.Clear();
            Click = null;
            if (pendingLevel >= 0) LoadScene(pendingLevel);
        }

        /// <summary>Sends a message to every enabled, started MonoBehaviour of the active objects.</summary>
        public static void Send(string message)
        {
            foreach (MonoBehaviour b in Live())
                if (b.started && Running(b)) Call(b, message);
        }

        /// <summary>Enabled and still on an active object: earlier calls of the same pass may have changed it.</summary>
        private static bool Running(MonoBehaviour b)
        {
            return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
        }

        private static List<MonoBehaviour> Live()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.awoken).ToList();
        }

        internal static void Awaken(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            if (!(c is MonoBehaviour mb)) return;
            Call(mb, "Awake");
            if (Running(mb)) Call(mb, "OnEnable");
        }

        internal static void Activated(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToList())
            {
                if (active) Awaken(c);
                else if (c is MonoBehaviour mb && c.awoken)
                {
                    mb.StopAllCoroutines();
                    if (mb.enabled) Call(mb, "OnDisable");
                }
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) Activated(child.gameObject, active);
        }

        /// <summary>Calls a message by name on the most derived method of any access, with or without its argument.</summary>
        internal static void Call(MonoBehaviour target, string name, object arg = null)
        {
            MethodInfo m = Method(target.GetType(), name, arg != null);
            if (m == null) return;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        private static MethodInfo Method(Type type, string name, bool withArg)
        {
            if (methods.TryGetValue((type, name, withArg), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] all = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1).ToArray();
                found = all.FirstOrDefault(mi => mi.GetParameters().Length == (withArg ? 1 : 0)) ?? all.FirstOrDefault();
            }
            return methods[(type, name, withArg)] = found;
        }

        /// <summary>An exception in a script is logged and the frame goes on, as in Unity.</summary>
        internal static void Report(Exception e)
        {
            Debug.LogError("Exception: " + e);
        }

        internal static void Draw(string kind, Rect rect, string text, GUIStyle style)
        {
            Drawn.Add(new Drawing { Kind = kind, Rect = rect, Text = text, Background = style != null && style.normal.background != null ? style.normal.background.name : null });
        }
    }

    /// <summary>One thing that a frame drew.</summary>
    public class Drawing
    {
        public string Kind;
        public Rect Rect;
        public string Text;
        public string Background;

        public override string ToString()
        {
            return Kind + " " + Rect + " " + Text + (Background != null ? " [" + Background + "]" : "");
        }
    }
}
