/*
 * Plays the part of a loaded Unity scene: creates the scripts on their GameObjects, fills their
 * empty public fields as the scene would, places the objects a run names, then wakes everything
 * and runs the frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene
{
    public const float FrameTime = 1f / 60f;
    public static readonly Assembly Scripts = typeof(start_manager).Assembly;
    public static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    static readonly List<GameObject> sleeping = new List<GameObject>();
    /// <summary>Objects the run placed by name; a field of that name is linked to them.</summary>
    static readonly List<GameObject> placed = new List<GameObject>();
    /// <summary>Objects the run placed as element N of a script's array or list field.</summary>
    static readonly Dictionary<(Component, string, int), GameObject> elements = new Dictionary<(Component, string, int), GameObject>();
    static readonly Type[] assets = { typeof(AudioClip), typeof(Sprite), typeof(Material), typeof(RuntimeAnimatorController) };

    /// <summary>Empties the engine, the preferences and the statics of the scripts' classes.</summary>
    public static void Clear()
    {
        Engine.Reset();
        GoogleMobileAd.Reset();
        scripts.Clear();
        sleeping.Clear();
        placed.Clear();
        elements.Clear();
        if (statics == null)
        {
            statics = new Dictionary<FieldInfo, object>();
            foreach (var t in Scripts.GetTypes())
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                    statics[f] = f.GetValue(null);
            }
        }
        foreach (var s in statics)
            s.Key.SetValue(null, s.Value is ICloneable ? ((ICloneable)s.Value).Clone() : s.Value is IList ? Activator.CreateInstance(s.Value.GetType(), s.Value) : s.Value);
    }

    static Dictionary<FieldInfo, object> statics;

    /// <summary>A script of src/ on its own GameObject named after its class, asleep until Wake.</summary>
    public static MonoBehaviour Add(Type type)
    {
        var go = Asleep(type.Name);
        var script = (MonoBehaviour)go.AddComponent(type);
        scripts.Add(script);
        return script;
    }
    public static T Add<T>() where T : MonoBehaviour { return (T)Add(typeof(T)); }

    static GameObject Asleep(string name)
    {
        Engine.loading = true;
        var go = new GameObject(name);
        sleeping.Add(go);
        return go;
    }

    /// <summary>An object at PATH (a/b makes b a child of a) with a tag, a position and components.</summary>
    public static GameObject Place(string path, string tag, Vector3 position, params Type[] components)
    {
        GameObject go = null;
        foreach (var part in path.Split('/'))
        {
            var found = Engine.Objects.FirstOrDefault(g => g.name == part && (go == null ? g.transform.parent == null : g.transform.parent == go.transform));
            if (found == null)
            {
                found = Asleep(part);
                if (go != null) found.transform.parent = go.transform;
            }
            go = found;
            placed.Add(go);
        }
        return Setup(go, tag, position, components);
    }

    /// <summary>A new object, named after the field, that stands as element N of the script's array or list field.</summary>
    public static GameObject PlaceElement(Component script, string field, int index, string tag, Vector3 position, params Type[] components)
    {
        var f = script.GetType().GetField(field);
        if (f == null || ElementOf(f.FieldType) == null || !Fillable(ElementOf(f.FieldType))) throw new ArgumentException(field + " is not an array or list of objects");
        return elements[(script, field, index)] = Setup(Asleep(field), tag, position, components);
    }

    static GameObject Setup(GameObject go, string tag, Vector3 position, Type[] components)
    {
        if (tag != "-") go.tag = tag;
        go.transform.position = position;
        foreach (var type in components)
        {
            var c = go.AddComponent(type);
            if (c is MonoBehaviour && Scripts == type.Assembly) scripts.Add((MonoBehaviour)c);
        }
        return go;
    }

    public static Type ElementOf(Type t) { return t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null; }

    /// <summary>Fills every empty public field of the run's scripts.</summary>
    public static void Fill()
    {
        foreach (var s in scripts.ToList()) Fill(s, 0);
    }

    /// <summary>Fills the empty fields, then wakes every object created since the last Wake.</summary>
    public static void Wake()
    {
        Fill();
        Engine.loading = false;
        var all = sleeping.ToList();
        sleeping.Clear();
        foreach (var go in all.Where(g => g.activeInHierarchy)) foreach (var c in go.GetComponents<Component>()) Engine.Awaken(c);
    }

    static void Fill(Component script, int depth)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object value = f.GetValue(script);
            Type t = f.FieldType, element = ElementOf(t);
            var own = elements.Where(e => e.Key.Item1 == script && e.Key.Item2 == f.Name).ToDictionary(e => e.Key.Item3, e => Part(e.Value, element));
            if (element != null && Fillable(element) && (value == null || ((ICollection)value).Count == 0))
            {
                var items = Enumerable.Range(0, Math.Max(20, own.Keys.DefaultIfEmpty().Max() + 1)).Select(i => own.ContainsKey(i) ? own[i] : Make(element, f.Name, depth)).ToArray();
                var array = Array.CreateInstance(element, items.Length);
                items.CopyTo(array, 0);
                f.SetValue(script, t.IsArray ? array : Activator.CreateInstance(t, array));
            }
            else if (element != null)
                foreach (var e in own.Where(e => e.Key < ((IList)value).Count)) ((IList)value)[e.Key] = e.Value;
            else if (Fillable(t) && (value == null || (value is UnityEngine.Object && (UnityEngine.Object)value == null)))
                f.SetValue(script, Placed(t, f.Name) ?? Own(script, t) ?? Existing(t) ?? Make(t, f.Name, depth));
        }
    }

    /// <summary>The object itself, or its component of that type (added when it has none).</summary>
    static object Part(GameObject go, Type t)
    {
        if (t == typeof(GameObject)) return go;
        return go.GetComponents<Component>().FirstOrDefault(t.IsInstanceOfType) ?? Attach(go, t);
    }

    /// <summary>A component added as the scene has it: a Button or Toggle with the Image it draws.</summary>
    static Component Attach(GameObject go, Type t)
    {
        var c = go.AddComponent(t);
        if (c is UnityEngine.UI.Button || c is UnityEngine.UI.Toggle) go.AddComponent<UnityEngine.UI.Image>();
        return c;
    }

    static bool Fillable(Type t) { return typeof(UnityEngine.Object).IsAssignableFrom(t); }

    /// <summary>A component of that type on the script's own object, as a scene links it.</summary>
    static object Own(Component script, Type t)
    {
        return typeof(Component).IsAssignableFrom(t) && !typeof(Transform).IsAssignableFrom(t) ? script.gameObject.GetComponents<Component>().FirstOrDefault(t.IsInstanceOfType) : null;
    }

    /// <summary>An object placed under the field's name, or its component of that type.</summary>
    static object Placed(Type t, string name)
    {
        if (t == typeof(GameObject)) return placed.FirstOrDefault(g => g.name == name && g != null);
        var named = placed.FirstOrDefault(g => g.name == name && g != null && g.GetComponentsInChildren<Component>(true).Any(t.IsInstanceOfType));
        return named == null ? null : named.GetComponentsInChildren<Component>(true).First(t.IsInstanceOfType);
    }

    /// <summary>Another script of the run of that type.</summary>
    static object Existing(Type t)
    {
        var script = scripts.FirstOrDefault(t.IsInstanceOfType);
        return script != null && t.Assembly == Scripts ? script : null;
    }

    static object Make(Type t, string name, int depth)
    {
        if (assets.Any(a => a.IsAssignableFrom(t)) || !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
        {
            var asset = (UnityEngine.Object)Activator.CreateInstance(t);
            asset.name = name;
            return asset;
        }
        var go = Asleep(name);
        if (t == typeof(GameObject)) return go;
        if (typeof(Transform).IsAssignableFrom(t)) return go.transform;
        var c = Attach(go, t);
        if (depth < 1 && t.Assembly == Scripts) Fill(c, depth + 1);
        return c;
    }

    /// <summary>Runs seconds of game time at 60 frames a second; stops after a scene load or Quit.</summary>
    public static void Run(float seconds, Action<float> beforeFrame = null)
    {
        int frames = (int)Math.Round(seconds / FrameTime);
        int loads = UnityEngine.SceneManagement.SceneManager.loaded.Count;
        for (int i = 0; i < frames; i++)
        {
            if (beforeFrame != null) beforeFrame(Time.time);
            Engine.Frame(FrameTime);
            if (UnityEngine.SceneManagement.SceneManager.loaded.Count > loads || Application.quit) return;
        }
    }
}
