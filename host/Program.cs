/*
 * The start: plays the engine's part for any script of src/ (see README).
 *   dotnet run --project host -- SCRIPT[,SCRIPT...] [--seconds S] [--prefs FILE] [--pref KEY=VALUE]
 *     [--set PATH=VALUE] [--object PATH TAG X,Y,Z [TYPE,...]] [--at T ACTION ...]
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

class HostError : Exception { public HostError(string message) : base(message) { } }

static class Program
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    static readonly CultureInfo C = CultureInfo.InvariantCulture;

    static int Main(string[] args)
    {
        try { Run(args); return 0; }
        catch (HostError e) { Console.Error.WriteLine("host: " + e.Message); return 2; }
    }

    static void Run(string[] args)
    {
        if (args.Length == 0) throw new HostError("usage: host SCRIPT[,SCRIPT...] [options]");
        Scene.Clear();
        float seconds = 5f;
        string prefsFile = null;
        var sets = new List<string>();
        var actions = new List<KeyValuePair<float, string[]>>();
        foreach (var name in args[0].Split(','))
        {
            var type = Scene.Scripts.GetType(name);
            if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type)) throw new HostError("no script " + name);
            Scene.Add(type);
        }
        for (int i = 1; i < args.Length; i++)
        {
            Func<string> next = () => { if (++i >= args.Length) throw new HostError(args[i - 1] + " needs a value"); return args[i]; };
            switch (args[i])
            {
                case "--seconds": seconds = (float)Number(next()); break;
                case "--prefs": prefsFile = next(); if (File.Exists(prefsFile)) PlayerPrefs.Load(prefsFile); break;
                case "--pref":
                    {
                        var kv = Pair(next());
                        if (kv[0] == "Purchased") throw new HostError("the purchase can't be seeded: the game's own BUY button sets it");
                        int n;
                        if (int.TryParse(kv[1], NumberStyles.Integer, C, out n)) PlayerPrefs.SetInt(kv[0], n); else PlayerPrefs.SetString(kv[0], kv[1]);
                        break;
                    }
                case "--set": sets.Add(next()); break;
                case "--object":
                    {
                        string path = next(), tag = next();
                        var position = (Vector3)Convert(next(), typeof(Vector3));
                        var types = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? next().Split(',').Select(TypeOf).ToArray() : new Type[0];
                        Scene.Place(path, tag, position, types);
                        break;
                    }
                case "--at":
                    {
                        float t = (float)Number(next());
                        var action = new List<string> { next() };
                        int count = action[0] == "state" ? 2 : 1;
                        if (!new[] { "call", "press", "release", "select", "set", "state" }.Contains(action[0])) throw new HostError("no action " + action[0]);
                        for (int k = 0; k < count; k++) action.Add(next());
                        actions.Add(new KeyValuePair<float, string[]>(t, action.ToArray()));
                        break;
                    }
                default: throw new HostError("unknown option " + args[i]);
            }
        }
        Scene.Fill();
        foreach (var s in sets) Set(s);
        var prefsBefore = PlayerPrefs.All();
        var staticsBefore = Statics();
        Debug.onLog = line => Console.WriteLine("[" + Time.time.ToString("0.00", C) + "] " + line);
        Scene.Wake();
        var pending = actions.OrderBy(a => a.Key).ToList();
        Scene.Run(seconds, now =>
        {
            while (pending.Count > 0 && pending[0].Key <= now + Scene.FrameTime / 2)
            {
                Act(pending[0].Value);
                pending.RemoveAt(0);
            }
        });
        Debug.onLog = null;
        Console.WriteLine("== end at " + Time.time.ToString("0.00", C) + " s");
        foreach (var script in Scene.scripts) Report(script);
        Console.WriteLine("== preferences changed");
        foreach (var p in PlayerPrefs.All().Where(p => !prefsBefore.ContainsKey(p.Key) || !Equals(prefsBefore[p.Key], p.Value)))
            Console.WriteLine("  " + p.Key + " = " + p.Value);
        Console.WriteLine("== statics changed");
        foreach (var s in Statics().Where(s => staticsBefore[s.Key] != s.Value)) Console.WriteLine("  " + s.Key + " = " + s.Value);
        if (prefsFile != null) PlayerPrefs.Save(prefsFile);
    }

    static string[] Pair(string text)
    {
        int eq = text.IndexOf('=');
        if (eq <= 0) throw new HostError("expected NAME=VALUE: " + text);
        return new[] { text.Substring(0, eq), text.Substring(eq + 1) };
    }

    static double Number(string text)
    {
        double d;
        if (!double.TryParse(text, NumberStyles.Float, C, out d)) throw new HostError("not a number: " + text);
        return d;
    }

    static Type TypeOf(string name)
    {
        var type = Scene.Scripts.GetType(name) ?? typeof(GameObject).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        if (type == null) throw new HostError("no component type " + name);
        return type;
    }

    static MonoBehaviour ScriptNamed(string name) { return Scene.scripts.FirstOrDefault(s => s.GetType().Name == name); }

    /// <summary>The owner and the member that PATH ends in.</summary>
    static KeyValuePair<object, MemberInfo> Resolve(string path)
    {
        var parts = path.Split('.');
        object owner = Scene.scripts[0];
        Type type = owner.GetType();
        int start = 0;
        if (parts.Length > 1 && ScriptNamed(parts[0]) != null) { owner = ScriptNamed(parts[0]); type = owner.GetType(); start = 1; }
        else if (parts.Length > 1 && Scene.Scripts.GetType(parts[0]) != null && Member(Scene.Scripts.GetType(parts[0]), parts[1]) != null)
        { owner = null; type = Scene.Scripts.GetType(parts[0]); start = 1; }
        for (int i = start; ; i++)
        {
            var member = Member(type, parts[i]);
            if (member == null) throw new HostError("no field " + parts[i] + " in " + type.Name);
            bool isStatic = member is FieldInfo ? ((FieldInfo)member).IsStatic : ((PropertyInfo)member).GetMethod.IsStatic;
            if (owner == null && !isStatic) throw new HostError(parts[i] + " is not a static of " + type.Name);
            if (i == parts.Length - 1) return new KeyValuePair<object, MemberInfo>(owner, member);
            owner = Get(owner, member);
            if (owner == null) throw new HostError(parts[i] + " is empty in " + path);
            type = owner.GetType();
        }
    }

    static MemberInfo Member(Type type, string name)
    {
        for (var t = type; t != null; t = t.BaseType)
        {
            var m = (MemberInfo)t.GetField(name, Any) ?? t.GetProperty(name, Any);
            if (m != null) return m;
        }
        return null;
    }

    static object Get(object owner, MemberInfo m) { return m is FieldInfo ? ((FieldInfo)m).GetValue(owner) : ((PropertyInfo)m).GetValue(owner); }
    static Type TypeOf(MemberInfo m) { return m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType; }

    static void Set(string assignment)
    {
        var kv = Pair(assignment);
        var target = Resolve(kv[0]);
        object value = Convert(kv[1], TypeOf(target.Value));
        if (target.Value is FieldInfo) ((FieldInfo)target.Value).SetValue(target.Key, value);
        else if (((PropertyInfo)target.Value).CanWrite) ((PropertyInfo)target.Value).SetValue(target.Key, value);
        else throw new HostError(kv[0] + " can't be set");
    }

    static object Convert(string text, Type type)
    {
        try
        {
            if (type == typeof(string)) return text;
            if (type == typeof(bool)) return bool.Parse(text);
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(Vector3))
            {
                var p = text.Split(',').Select(x => (float)Number(x)).ToArray();
                if (p.Length != 3) throw new HostError("expected x,y,z: " + text);
                return new Vector3(p[0], p[1], p[2]);
            }
            if (type.IsPrimitive) return System.Convert.ChangeType(Number(text), type, C);
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                var items = text.Split(',').Select(x => Convert(x, element)).ToArray();
                var array = Array.CreateInstance(element, items.Length);
                items.CopyTo(array, 0);
                return type.IsArray ? array : Activator.CreateInstance(type, array);
            }
        }
        catch (HostError) { throw; }
        catch (Exception) { }
        throw new HostError("bad value " + text + " for " + type.Name);
    }

    static void Act(string[] action)
    {
        Console.WriteLine("[" + Time.time.ToString("0.00", C) + "] > " + string.Join(" ", action));
        switch (action[0])
        {
            case "call":
                {
                    int dot = action[1].LastIndexOf('.');
                    var script = dot < 0 ? Scene.scripts[0] : ScriptNamed(action[1].Substring(0, dot));
                    if (script == null || !Engine.Call(script, action[1].Substring(dot + 1))) throw new HostError("no method " + action[1]);
                    break;
                }
            case "press": Input.Press(action[1]); break;
            case "release": Input.Release(action[1]); break;
            case "select": UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(new GameObject(action[1])); break;
            case "set": Set(action[1]); break;
            case "state":
                {
                    Animator animator = null;
                    try { animator = Get(Resolve(action[1]).Key, Resolve(action[1]).Value) as Animator; }
                    catch (HostError) { }
                    if (animator == null)
                    {
                        var go = Engine.Objects.FirstOrDefault(g => Path(g) == action[1]);
                        animator = go == null ? null : go.GetComponent<Animator>();
                    }
                    if (animator == null) throw new HostError("no Animator at " + action[1]);
                    animator.Play(action[2]);
                    break;
                }
        }
    }

    static string Path(GameObject g) { return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name; }

    static void Report(MonoBehaviour script)
    {
        Console.WriteLine("== " + script.GetType().Name);
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object v = f.GetValue(script);
            string shown = v is IList && !(v is string) ? "[" + string.Join(", ", ((IList)v).Cast<object>().Select(Show)) + "]" : Show(v);
            Console.WriteLine("  " + f.Name + ": " + shown);
        }
    }

    static string Show(object v)
    {
        if (v == null || v is UnityEngine.Object && (UnityEngine.Object)v == null) return "none";
        if (v is GameObject) return ((GameObject)v).activeSelf ? "on" : "off";
        if (v is Text) return "\"" + ((Text)v).text + "\"";
        if (v is Toggle) return "isOn " + ((Toggle)v).isOn;
        if (v is Button) return "interactable " + ((Button)v).interactable;
        if (v is Graphic) return ((Graphic)v).color.ToString();
        if (v is SpriteRenderer) return ((SpriteRenderer)v).color.ToString();
        if (v is Animator)
        {
            var a = (Animator)v;
            return "speed " + a.speed.ToString(C) + string.Concat(a.Parameters().Select(p => ", " + p.Key + " " + System.Convert.ToString(p.Value, C)));
        }
        if (v is UnityEngine.Object) return ((UnityEngine.Object)v).name;
        return System.Convert.ToString(v, C);
    }

    static Dictionary<string, string> Statics()
    {
        var all = new Dictionary<string, string>();
        foreach (var t in Scene.Scripts.GetTypes())
            foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Where(f => !f.IsLiteral && !f.Name.Contains("<")))
            {
                object v = f.GetValue(null);
                all[t.Name + "." + f.Name] = v is IList && !(v is string) ? "[" + string.Join(", ", ((IList)v).Cast<object>().Select(Show)) + "]" : Show(v);
            }
        return all;
    }
}
