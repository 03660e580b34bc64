// Stand-in for the Unity engine: the running scene and its frames, scene loads, time, keys,
// player preferences and the log.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // The host's side: play/ hands it the scene code, loads the first scene and runs the frames.
    public static class Engine
    {
        // Builds the named scene's objects, adding those that the scene holds with Add.
        public static System.Action<string> BuildScene;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static string sceneToLoad;
        static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        public static void Add(GameObject obj) { objects.Add(obj); }

        // The running scene's objects go and the named scene's are built.
        public static void Load(string scene)
        {
            objects.Clear();
            destroyed.Clear();
            sceneToLoad = null;
            BuildScene(scene);
        }

        // One frame: Start for each behaviour that has not started, then Update for each; then
        // the destroyed objects leave the scene and a scene asked for is loaded.
        public static void Frame(float deltaTime, params KeyCode[] keysPressed)
        {
            Time.deltaTime = deltaTime;
            Input.pressed = new HashSet<KeyCode>(keysPressed);
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in objects.ToArray())
            {
                foreach (Component c in obj.components)
                {
                    if (c is MonoBehaviour b) { behaviours.Add(b); }
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started) { b.started = true; Call(b, "Start"); }
            }
            foreach (MonoBehaviour b in behaviours) { Call(b, "Update"); }
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (sceneToLoad != null) { Load(sceneToLoad); }
        }

        static void Call(MonoBehaviour b, string name)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
            {
                method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes);
                methods[(b.GetType(), name)] = method;
            }
            method?.Invoke(b, null);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        None, Space, LeftArrow, RightArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

        // The console gives no key releases: a key counts as held on the frame it is pressed.
        public static bool GetKey(KeyCode key) { return pressed.Contains(key); }
    }

    // Kept in memory for the run; a key never set gives 0, 0 or the default.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return prefs.TryGetValue(key, out object v) && v is float f ? f : 0; }
        public static string GetString(string key, string defaultValue) { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
    }

    // The player's log goes to stderr.
    public static class Debug
    {
        public static void Log(object message) { System.Console.Error.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
    }
}
