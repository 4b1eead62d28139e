/*
 * Stand-in for Unity's static services: Time, Debug, Screen, Input and KeyCode, PlayerPrefs (a
 * real store in memory, loaded from and saved to a plain file), Application, RenderSettings,
 * Physics (sphere colliders), Resources, the inspector attributes and SceneManager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Debug
    {
        /// <summary>Every line logged since the last Engine.Reset; errors start with "Error: ".</summary>
        public static readonly List<string> lines = new List<string>();
        public static Action<string> onLog;
        static void Add(string line) { lines.Add(line); if (onLog != null) onLog(line); }
        public static void Log(object message) { Add(Convert.ToString(message, CultureInfo.InvariantCulture)); }
        public static void LogError(object message) { Add("Error: " + message); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 and changed only by assignment, unlike Unity, which reports the
        /// size of the actual display or window.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum KeyCode
    {
        None, Space, Return, Escape,
        Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4,
        Joystick1Button5, Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9,
        Joystick1Button10, Joystick1Button11, Joystick1Button12, Joystick1Button13, Joystick1Button14,
        Joystick1Button15, Joystick1Button16, Joystick1Button17, Joystick1Button18, Joystick1Button19
    }

    /// <summary>Answers from what the host or a test holds down by name.</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> pressed = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>();

        public static void Press(string name) { if (held.Add(name)) pressed.Add(name); }
        public static void Release(string name) { held.Remove(name); }
        internal static void Reset() { held.Clear(); pressed.Clear(); down.Clear(); }
        internal static void NextFrame() { down = new HashSet<string>(pressed); pressed.Clear(); }
        internal static bool Down(string name) { return down.Contains(name); }

        /// <summary>
        /// Gives 1 while a held name matches and 0 otherwise, with no negative side or smoothing,
        /// unlike Unity's axes, which ease through the range -1 to 1.
        /// </summary>
        public static float GetAxis(string axisName) { return held.Contains(axisName) ? 1f : 0f; }
        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> store = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static int GetInt(string key, int defaultValue = 0) { object v; return store.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { store[key] = value; }
        public static string GetString(string key, string defaultValue = "") { object v; return store.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetString(string key, string value) { store[key] = value; }
        public static bool HasKey(string key) { return store.ContainsKey(key); }
        public static void DeleteAll() { store.Clear(); }

        /// <summary>Every saved key with its value (an int or a string).</summary>
        public static IDictionary<string, object> All() { return new Dictionary<string, object>(store); }

        /// <summary>One line a key: KEY, a tab, "i" or "s", a tab, the value.</summary>
        public static void Load(string file)
        {
            foreach (var line in File.ReadAllLines(file))
            {
                var parts = line.Split(new[] { '\t' }, 3);
                if (parts.Length < 3) continue;
                store[parts[0]] = parts[1] == "i" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
            }
        }
        public static void Save(string file)
        {
            File.WriteAllLines(file, store.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    public enum SystemLanguage { English, Spanish, German, French, Italian, Portuguese, Unknown }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>URLs asked to open (nothing is opened).</summary>
        public static readonly List<string> opened = new List<string>();
        public static bool quit;
        public static NetworkReachability internetReachability = MachineReachability();
        /// <summary>
        /// Taken from the LANG environment variable on each read, so "de_DE.UTF-8" gives German and
        /// a missing variable gives Unknown, unlike Unity, which asks the operating system.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return Language(Environment.GetEnvironmentVariable("LANG")); } }

        internal static SystemLanguage Language(string lang)
        {
            switch ((lang ?? "").Split('_', '.', '-')[0].ToLowerInvariant())
            {
                case "en": return SystemLanguage.English;
                case "es": return SystemLanguage.Spanish;
                case "de": return SystemLanguage.German;
                case "fr": return SystemLanguage.French;
                case "it": return SystemLanguage.Italian;
                case "pt": return SystemLanguage.Portuguese;
                default: return SystemLanguage.Unknown;
            }
        }
        internal static NetworkReachability MachineReachability()
        {
            return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        }
        public static void OpenURL(string url) { opened.Add(url); Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Only sets the flag and logs, unlike Unity, where a built player closes.
        /// </summary>
        public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
    }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static FogMode fogMode = FogMode.ExponentialSquared;
        public static Color fogColor;
        public static float fogDensity;
        public static Color ambientLight;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity); }

        /// <summary>The nearest active, enabled collider (a sphere of its radius) that the ray passes within.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (var c in Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled))
            {
                Vector3 center = c.transform.position, to = center - origin;
                float along = Vector3.Dot(to, d), miss = (to - d * along).magnitude;
                if (miss > c.radius) continue;
                float dist = along - Mathf.Sqrt(c.radius * c.radius - miss * miss);
                // A ray that starts inside a sphere hits it at distance 0, unlike Unity, where a
                // raycast does not detect a collider that contains its origin.
                if (dist < 0) { if (to.magnitude > c.radius) continue; dist = 0; }
                if (dist > maxDistance || dist >= best) continue;
                best = dist;
                hitInfo.point = origin + d * dist;
                hitInfo.normal = (hitInfo.point - center).normalized;
                hitInfo.collider = c;
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>
    /// Load never gives null, unlike Unity, which returns null when no asset exists at the path.
    /// </summary>
    public static class Resources
    {
        /// <summary>The project ships no assets: every load comes back as a blank placeholder of that name.</summary>
        public static Object Load(string path) { return new RuntimeAnimatorController { name = path }; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static string asked;
        /// <summary>The scenes loaded, in order; a load takes effect at the end of its frame.</summary>
        public static readonly List<string> loaded = new List<string>();
        public static void LoadScene(string sceneName) { asked = sceneName; Debug.Log("LoadScene " + sceneName); }
        internal static void Reset() { loaded.Clear(); asked = null; }
        internal static void EndFrame() { if (asked != null) loaded.Add(asked); asked = null; }
    }
}
