/*
 * Stand-in for the engine components and assets the scripts touch: Collider (a sphere), Camera,
 * Light, renderers, Animator (parameters, speed and a state its driver sets by name, no
 * transitions; parameters and state go back to their defaults when its object is switched off),
 * legacy Animation, AudioSource, AudioListener, GUITexture and GUI. Nothing is drawn
 * or played.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        /// <summary>Radius of the sphere around the object's position that rays hit.</summary>
        public float radius = 0.5f;
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.tag == "MainCamera" && c.enabled); } }
        /// <summary>Pinhole projection with a 60 degree vertical field of view.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float f = Screen.height / 2f / Mathf.Sin(30f * Mathf.Deg2Rad) * Mathf.Cos(30f * Mathf.Deg2Rad);
            float z = Math.Abs(p.z) < 1e-5f ? 1e-5f : p.z;
            return new Vector3(Screen.width / 2f + p.x * f / z, Screen.height / 2f + p.y * f / z, p.z);
        }
    }

    public class Light : Behaviour { }

    public class Material : Object
    {
        public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string propertyName, Vector2 value) { offsets[propertyName] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = { new Material { name = "material" } };
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }

    public class ParticleSystem : Component
    {
        public struct MainModule { public float duration; }
        public MainModule main = new MainModule { duration = 5f };
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        readonly Dictionary<int, object> values = new Dictionary<int, object>();
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;
        /// <summary>The current state, as the animation (the host or a test) puts it.</summary>
        public string state = "";

        public static int StringToHash(string name)
        {
            int h = unchecked((int)2166136261);
            foreach (char c in name) h = unchecked((h ^ c) * 16777619);
            names[h] = name;
            return h;
        }
        object Get(int id) { object v; return values.TryGetValue(id, out v) ? v : null; }

        public void SetBool(string name, bool value) { values[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { values[id] = value; }
        public bool GetBool(int id) { return Get(id) as bool? ?? false; }
        public bool GetBool(string name) { return Get(StringToHash(name)) as bool? ?? false; }
        public void SetFloat(string name, float value) { values[StringToHash(name)] = value; }
        public float GetFloat(string name) { return Get(StringToHash(name)) as float? ?? 0f; }
        public void SetInteger(string name, int value) { values[StringToHash(name)] = value; }
        public int GetInteger(string name) { return Get(StringToHash(name)) as int? ?? 0; }
        /// <summary>A trigger stays set (true) until the animation would consume it.</summary>
        public void SetTrigger(string name) { values[StringToHash(name)] = true; }
        public bool IsInTransition(int layerIndex) { return false; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
        public void Play(string stateName) { state = stateName; }
        /// <summary>Back to the controller's defaults, as when its object is deactivated; speed stays.</summary>
        internal void Rebind() { values.Clear(); state = ""; }

        /// <summary>Every parameter set so far, by name.</summary>
        public IDictionary<string, object> Parameters()
        {
            return values.ToDictionary(p => names.ContainsKey(p.Key) ? names[p.Key] : p.Key.ToString(), p => p.Value);
        }
    }

    public class AnimationState { public float speed = 1f; }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;
        public AnimationState this[string name] { get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; } }
        public bool Play(string animation) { playing = animation; return true; }
    }

    public class AudioSource : Behaviour
    {
        float vol = 1f;
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;
        /// <summary>How many times a sound was started.</summary>
        public int plays;
        public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
        public void Play() { isPlaying = true; plays++; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { plays++; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The labels drawn by OnGUI in the last frame.</summary>
        public static readonly List<string> labels = new List<string>();
        public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
    }
}
