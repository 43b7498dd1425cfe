// Stand-in for the Unity engine, the host of these scripts, which is not rebuilt here: only the
// members that the project calls, each doing its plain work. Sound, drawing and the log are
// devices: they print a line on the console. Engine.Step plays the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;
        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
        /// <summary>
        /// Destruction takes effect at once here: the object leaves the scene and tests false right
        /// away, while Unity finishes a Destroy only after the current Update loop.
        /// </summary>
        public static void Destroy(Object o) {
            o.destroyed = true;
            if (o is GameObject g) {
                GameObject.scene.Remove(g);
                foreach (Component c in g.components) c.destroyed = true;
            }
        }
        public static Object FindObjectOfType(Type type) {
            foreach (GameObject g in GameObject.scene) {
                if (type.IsInstanceOfType(g)) return g;
                foreach (Component c in g.components) if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }
    }
    public class GameObject : Object {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject(string name) {
            this.name = name;
            scene.Add(this);
            transform = (Transform)AddComponent(typeof(Transform));
        }
        public Component AddComponent(Type type) {
            // Awake is never called in this stub, unlike Unity, which calls it when the component
            // is added.
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
        public static GameObject Find(string name) { return scene.Find(g => g.name == name); }
        public void SendMessage(string methodName, object value) {
            bool received = false;
            foreach (Component c in components.ToArray()) {
                // Only public methods are found here, while Unity's SendMessage also calls private
                // ones.
                var method = c.GetType().GetMethod(methodName, new[] { value.GetType() });
                if (method != null) { method.Invoke(c, new[] { value }); received = true; }
            }
            if (!received) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }
    }
    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
    }
    public class Transform : Component { public Vector3 position; }
    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
    }
    public static class Engine {
        class Coroutine { public MonoBehaviour owner; public IEnumerator routine; public float resumeAt; }
        static List<Coroutine> waiting = new List<Coroutine>();
        // One frame: the clock moves on, new behaviours start, all live ones update and draw, then
        // each coroutine whose wait is over resumes; those of destroyed objects are dropped.
        public static void Step(float seconds) {
            Time.time += seconds;
            var live = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.scene.ToArray())
                foreach (Component c in g.components) if (c is MonoBehaviour b) live.Add(b);
            foreach (MonoBehaviour b in live) if (b && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in live) if (b) Call(b, "Update");
            foreach (MonoBehaviour b in live) if (b) Call(b, "OnGUI");
            waiting.RemoveAll(c => !c.owner);
            foreach (Coroutine c in waiting.ToArray())
                if (c.owner && Time.time >= c.resumeAt) { waiting.Remove(c); Resume(c.owner, c.routine); }
        }
        internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
            if (!routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            waiting.Add(new Coroutine { owner = owner, routine = routine, resumeAt = Time.time + wait });
        }
        /// <summary>
        /// Only public Start, Update and OnGUI methods are called in this stub, while Unity also
        /// calls private ones.
        /// </summary>
        static void Call(MonoBehaviour b, string method) { b.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(b, null); }
    }
    public static class Time { public static float time { get; internal set; } }
    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public static class PlayerPrefs {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }
    public static class Random {
        static System.Random source = new System.Random();
        public static int Range(int min, int max) { return source.Next(min, max); }
    }
    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }
    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
    /// <summary>
    /// A fixed size in this stub, while Unity reports the real screen size.
    /// </summary>
    public static class Screen { public static int width = 1280, height = 720; }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public static class GUI {
        public static void DrawTexture(Rect position, Texture image) {
            Console.WriteLine("Draw " + image.name + " at " + position.x + "," + position.y + " size " + position.width + "x" + position.height);
        }
    }
    public class AudioClip : Object { }
    public enum AudioRolloffMode { Logarithmic, Linear }
    public class AudioSource : Behaviour {
        public AudioRolloffMode rolloffMode;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("Sound " + clip.name + " at " + position); }
    }
    public class Animation : Behaviour {
        public string playing;
        /// <summary>
        /// Only records the name in this stub, while Unity's Play starts the clip and returns
        /// whether it could.
        /// </summary>
        public void Play(string animation) { playing = animation; }
    }
    public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }
}
