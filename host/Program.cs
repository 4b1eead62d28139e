/*
 * The start: plays the engine's part for any script of src/ (see README).
 *   dotnet run --project host -- SCRIPT[,SCRIPT...] [--seconds S] [--prefs FILE] [--pref KEY=VALUE]
 *     [--set PATH=VALUE] [--object PATH TAG X,Y,Z [TYPE,...]] [--at T ACTION ...]
 * A PATH of fields may index an array or list field (FIELD[N]) and may name a static (CLASS.FIELD).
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

/// <summary>
/// Raised for every usage, lookup or value error the host reports. Main catches only this type, so
/// any other exception thrown by a script escapes Run.
/// </summary>
class HostError : Exception { public HostError(string message) : base(message) { } }

static class Program
{
    /// <summary>
    /// Used by Member so that a path can reach private and static fields and properties, as well as
    /// public instance ones.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// Numbers are parsed and printed with the invariant culture, so "0.5" reads the same on any
    /// machine and times print with a dot.
    /// </summary>
    static readonly CultureInfo C = CultureInfo.InvariantCulture;

    /// <summary>
    /// Returns exit code 0 when the run completes and 2 when a HostError is reported on standard
    /// error with the prefix "host: ".
    /// </summary>
    static int Main(string[] args)
    {
        try { Run(args); return 0; }
        catch (HostError e) { Console.Error.WriteLine("host: " + e.Message); return 2; }
    }

    /// <summary>
    /// The order of steps matters. It clears the engine, adds the named scripts, reads the options,
    /// fills the fields and derives DEMO. Then it applies the deferred sets, takes the snapshots,
    /// wakes the scene, runs the frames with the timed actions, and prints the report.
    /// </summary>
    static void Run(string[] args)
    {
        if (args.Length == 0) throw new HostError("usage: host SCRIPT[,SCRIPT...] [options]");
        // Resets the engine and restores the script classes' statics before any script is added,
        // so each run starts from the same state.
        Scene.Clear();
        float seconds = 5f;
        string prefsFile = null;
        var sets = new List<string>();
        var actions = new List<KeyValuePair<float, string[]>>();
        // The first argument is a comma-separated list of class names. They are added in order, so
        // scripts[0] is the first one named, and it is the default owner for paths and calls.
        foreach (var name in args[0].Split(','))
        {
            var type = Scene.Scripts.GetType(name);
            if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type)) throw new HostError("no script " + name);
            Scene.Add(type);
        }
        for (int i = 1; i < args.Length; i++)
        {
            // Advances the shared loop index, so each option consumes its own values. Past the end
            // it names the last argument as the one needing a value.
            Func<string> next = () => { if (++i >= args.Length) throw new HostError(args[i - 1] + " needs a value"); return args[i]; };
            switch (args[i])
            {
                case "--seconds": seconds = (float)Number(next()); break;
                // A missing file is not an error. The path is still used to save the preferences
                // when the run ends.
                case "--prefs": prefsFile = next(); if (File.Exists(prefsFile)) PlayerPrefs.Load(prefsFile); break;
                case "--pref":
                    {
                        var kv = Pair(next());
                        if (kv[0] == "Purchased") throw new HostError("the purchase can't be seeded: the game's own BUY button sets it");
                        int n;
                        // A value that parses as an integer is stored as an int, and anything else
                        // as a string. For example, "3" becomes SetInt 3 and "3.5" is stored as
                        // the string "3.5".
                        if (int.TryParse(kv[1], NumberStyles.Integer, C, out n)) PlayerPrefs.SetInt(kv[0], n); else PlayerPrefs.SetString(kv[0], kv[1]);
                        break;
                    }
                // Kept until after Fill, so that a path can go through fields the scene fills in.
                case "--set": sets.Add(next()); break;
                case "--object":
                    {
                        string path = next(), tag = next();
                        var position = (Vector3)Convert(next(), typeof(Vector3));
                        // The component types are optional. They are taken only when the next
                        // argument does not start with "--".
                        var types = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? next().Split(',').Select(TypeOf).ToArray() : new Type[0];
                        // A path without [N] places a named object (a/b makes b a child of a). One
                        // ending in [N], such as "Class.field[2]", becomes element 2 of that
                        // script's array or list field.
                        if (!path.EndsWith("]")) { Scene.Place(path, tag, position, types); break; }
                        var slot = Resolve(path);
                        if (!(slot.owner is Component) || slot.index < 0) throw new HostError("no script field " + path);
                        try { Scene.PlaceElement((Component)slot.owner, slot.member.Name, slot.index, tag, position, types); }
                        catch (ArgumentException e) { throw new HostError(e.Message); }
                        break;
                    }
                case "--at":
                    {
                        float t = (float)Number(next());
                        var action = new List<string> { next() };
                        // "state" and "param" take an animator path plus a state name or
                        // NAME=VALUE. Every other action takes one value.
                        int count = action[0] == "state" || action[0] == "param" ? 2 : 1;
                        if (!new[] { "call", "press", "release", "select", "set", "state", "param" }.Contains(action[0])) throw new HostError("no action " + action[0]);
                        for (int k = 0; k < count; k++) action.Add(next());
                        actions.Add(new KeyValuePair<float, string[]>(t, action.ToArray()));
                        break;
                    }
                default: throw new HostError("unknown option " + args[i]);
            }
        }
        // Fills the fields before DEMO and the sets, so that paths through filled fields resolve.
        Scene.Fill();
        // Reads the preference after the --prefs and --pref options, so a seeded purchase counts.
        // DEMO becomes 0 when Purchased is 1 and 3 otherwise.
        main_menu_GAME_SETUP.DEMO = PlayerPrefs.GetInt("Purchased") == 1 ? 0 : 3;
        foreach (var s in sets) Set(s);
        // Both snapshots are taken after all setup, so the report lists only what the run itself
        // changed.
        var prefsBefore = PlayerPrefs.All();
        var staticsBefore = Statics();
        // Every game log line is prefixed with game time to two decimals.
        Debug.onLog = line => Console.WriteLine("[" + Time.time.ToString("0.00", C) + "] " + line);
        Engine.instantiated = g => Debug.onLog("Instantiate " + g.name + " at " + g.transform.position);
        Engine.destroyed = g => Debug.onLog("Destroy " + g.name);
        // Wake fills again and awakens every object created so far, so objects placed by options
        // are included.
        Scene.Wake();
        // OrderBy is stable, so actions given the same time run in command-line order.
        var pending = actions.OrderBy(a => a.Key).ToList();
        Scene.Run(seconds, now =>
        {
            // An action runs before the first frame that starts within half a frame of its time.
            // With frames 1/60 s apart, an action at 0.51 skips the frame at 0.5 (0.5 + 0.0083 <
            // 0.51) and runs before the frame at 0.5167.
            while (pending.Count > 0 && pending[0].Key <= now + Scene.FrameTime / 2)
            {
                Act(pending[0].Value);
                pending.RemoveAt(0);
            }
        });
        // The hooks are cleared so that nothing during reporting is logged with a timestamp.
        Debug.onLog = null;
        Engine.instantiated = Engine.destroyed = null;
        Console.WriteLine("== end at " + Time.time.ToString("0.00", C) + " s");
        foreach (var script in Scene.scripts) Report(script);
        Console.WriteLine("== preferences changed");
        // Lists keys that are new or whose value differs by Equals.
        foreach (var p in PlayerPrefs.All().Where(p => !prefsBefore.ContainsKey(p.Key) || !Equals(prefsBefore[p.Key], p.Value)))
            Console.WriteLine("  " + p.Key + " = " + p.Value);
        foreach (var key in prefsBefore.Keys.Where(k => !PlayerPrefs.HasKey(k))) Console.WriteLine("  " + key + " deleted");
        Console.WriteLine("== statics changed");
        // Statics are compared by their printed form, so a change shows only if it alters that
        // text.
        foreach (var s in Statics().Where(s => staticsBefore[s.Key] != s.Value)) Console.WriteLine("  " + s.Key + " = " + s.Value);
        // The preferences are saved only when --prefs named a file.
        if (prefsFile != null) PlayerPrefs.Save(prefsFile);
    }

    /// <summary>
    /// Splits at the first '=', so "a=b=c" gives "a" and "b=c". An empty name (a leading '=') or no
    /// '=' at all is rejected.
    /// </summary>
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

    /// <summary>
    /// Script classes are searched first. Otherwise the first engine Component type whose simple
    /// name matches is used.
    /// </summary>
    static Type TypeOf(string name)
    {
        var type = Scene.Scripts.GetType(name) ?? typeof(GameObject).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        if (type == null) throw new HostError("no component type " + name);
        return type;
    }

    /// <summary>
    /// Returns the first script of the run whose class has that name, or null if there is none.
    /// </summary>
    static MonoBehaviour ScriptNamed(string name) { return Scene.scripts.FirstOrDefault(s => s.GetType().Name == name); }

    /// <summary>The owner and the member that PATH ends in, and the element when it ends in [N].</summary>
    static (object owner, MemberInfo member, int index) Resolve(string path)
    {
        var parts = path.Split('.');
        object owner = Scene.scripts[0];
        // A type is looked up for the first part only when the path has a dot. It may be a script
        // class or an exported engine type.
        Type type = owner.GetType(), statics = parts.Length < 2 ? null : Scene.Scripts.GetType(parts[0]) ?? typeof(GameObject).Assembly.GetExportedTypes().FirstOrDefault(t => t.Name == parts[0]);
        int start = 0, index;
        // The starting owner is chosen in this order: a script of the run named by the first part;
        // else a type with that static member, with a null owner; else scripts[0] with the whole
        // path.
        if (parts.Length > 1 && ScriptNamed(parts[0]) != null) { owner = ScriptNamed(parts[0]); type = owner.GetType(); start = 1; }
        else if (statics != null && Member(statics, Indexed(parts[1], out index)) != null) { owner = null; type = statics; start = 1; }
        // Walks every part. Each non-final member's value (after its index) becomes the next
        // owner, so "list[2].field" goes through element 2.
        for (int i = start; ; i++)
        {
            var member = Member(type, Indexed(parts[i], out index));
            if (member == null) throw new HostError("no field " + parts[i] + " in " + type.Name);
            // A property counts as static when its getter is static.
            bool isStatic = member is FieldInfo ? ((FieldInfo)member).IsStatic : ((PropertyInfo)member).GetMethod.IsStatic;
            if (owner == null && !isStatic) throw new HostError(parts[i] + " is not a static of " + type.Name);
            // Returns the slot rather than its value, so Set can write into it.
            if (i == parts.Length - 1) return (owner, member, index);
            owner = Value((owner, member, index));
            // A null partway along the path is reported, instead of walking on into it.
            if (owner == null) throw new HostError(parts[i] + " is empty in " + path);
            type = owner.GetType();
        }
    }

    /// <summary>The field's name in FIELD or FIELD[N]; index is N, or -1.</summary>
    static string Indexed(string part, out int index)
    {
        index = -1;
        int open = part.IndexOf('[');
        if (open < 0) return part;
        // NumberStyles.None rejects signs and spaces. So "a[2]" gives "a" and 2, while "a[-1]",
        // "a[x]" or "a[2" are errors.
        if (!part.EndsWith("]") || !int.TryParse(part.Substring(open + 1, part.Length - open - 2), NumberStyles.None, C, out index)) throw new HostError("bad index in " + part);
        return part.Substring(0, open);
    }

    /// <summary>
    /// Reads the member. When there is an index, it requires an IList with that many elements and
    /// returns the element.
    /// </summary>
    static object Value((object owner, MemberInfo member, int index) slot)
    {
        object v = Get(slot.owner, slot.member);
        if (slot.index < 0) return v;
        var list = v as IList;
        if (list == null || slot.index >= list.Count) throw new HostError(slot.member.Name + " has no element " + slot.index);
        return list[slot.index];
    }

    /// <summary>
    /// Searches the type, then each base type. A field wins over a property with the same name.
    /// </summary>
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

    /// <summary>What the game derives from the saved purchase: only the BUY button changes it.</summary>
    static readonly string[] derived = { "main_menu_GAME_SETUP.DEMO", "start_manager.PURCHASED", "launch_card.purchased_launch" };

    static void Set(string assignment)
    {
        var kv = Pair(assignment);
        var target = Resolve(kv[0]);
        // Refuses members derived from the purchase, matched by declaring class and member name.
        if (derived.Contains(target.member.DeclaringType.Name + "." + target.member.Name)) throw new HostError(kv[0] + " can't be set: the game derives it from the purchase");
        if (target.index >= 0)
        {
            // Called only for its checks: it throws when the list is missing or has no such
            // element.
            Value(target);
            var list = (IList)Get(target.owner, target.member);
            // The element type comes from the array or List<T>. For any other list, the text is
            // converted as object.
            list[target.index] = Convert(kv[1], Scene.ElementOf(list.GetType()) ?? typeof(object));
        }
        else if (target.member is FieldInfo) ((FieldInfo)target.member).SetValue(target.owner, Convert(kv[1], TypeOf(target.member)));
        else if (((PropertyInfo)target.member).CanWrite) ((PropertyInfo)target.member).SetValue(target.owner, Convert(kv[1], TypeOf(target.member)));
        else throw new HostError(kv[0] + " can't be set");
    }

    static object Convert(string text, Type type)
    {
        try
        {
            if (type == typeof(string)) return text;
            if (type == typeof(bool)) return bool.Parse(text);
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Quaternion))
            {
                // Each comma-separated part must be a number. A Quaternion is built from x,y,z
                // Euler angles in degrees.
                var p = text.Split(',').Select(x => (float)Number(x)).ToArray();
                if (type == typeof(Vector2) && p.Length == 2) return new Vector2(p[0], p[1]);
                if (p.Length != 3 || type == typeof(Vector2)) throw new HostError((type == typeof(Vector2) ? "expected x,y: " : "expected x,y,z: ") + text);
                return type == typeof(Vector3) ? (object)new Vector3(p[0], p[1], p[2]) : Quaternion.Euler(p[0], p[1], p[2]);
            }
            // Primitives go through double, so an integer field given "2.0" gets 2.
            if (type.IsPrimitive) return System.Convert.ChangeType(Number(text), type, C);
            // For an array or List<T>, every comma separates an element, and each element is
            // converted in turn. A list is constructed from the filled array.
            Type element = Scene.ElementOf(type);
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
        // Each action is echoed with the game time and a ">" before it runs.
        Console.WriteLine("[" + Time.time.ToString("0.00", C) + "] > " + string.Join(" ", action));
        switch (action[0])
        {
            case "call":
                {
                    // "call M" calls a method with no argument; "call M(x)" calls one with a
                    // single argument. "Class.M" picks that script of the run, and a bare name
                    // means scripts[0].
                    int open = action[1].EndsWith(")") ? action[1].IndexOf('(') : -1;
                    string name = open < 0 ? action[1] : action[1].Substring(0, open);
                    int dot = name.LastIndexOf('.');
                    var script = dot < 0 ? Scene.scripts[0] : ScriptNamed(name.Substring(0, dot));
                    // A call with no argument goes through Engine.Call by name. A false result is
                    // reported as no such method.
                    if (open < 0 && (script == null || !Engine.Call(script, name.Substring(dot + 1)))) throw new HostError("no method " + action[1]);
                    if (open < 0) break;
                    // The first one-parameter method with that name is used, searching the class
                    // and its bases, including private methods.
                    var m = script == null ? null : Methods(script.GetType()).FirstOrDefault(x => x.Name == name.Substring(dot + 1) && x.GetParameters().Length == 1);
                    if (m == null) throw new HostError("no method of one argument " + name);
                    // The argument goes through Argument, so an engine-typed parameter can be
                    // given a path.
                    Engine.Call(script, m, new[] { Argument(action[1].Substring(open + 1, action[1].Length - open - 2), m.GetParameters()[0].ParameterType) });
                    break;
                }
            case "press": Input.Press(action[1]); break;
            case "release": Input.Release(action[1]); break;
            // Selects a newly created object with that name rather than an existing one.
            case "select": UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(new GameObject(action[1])); break;
            case "set": Set(action[1]); break;
            case "state": (Argument(action[1], typeof(Animator)) as Animator).Play(action[2]); break;
            case "param":
                {
                    var animator = (Animator)Argument(action[1], typeof(Animator));
                    var kv = Pair(action[2]);
                    bool b;
                    int n;
                    // "true" or "false" sets a bool, an integer sets an int, and anything else
                    // must be a number and sets a float.
                    if (bool.TryParse(kv[1], out b)) animator.SetBool(kv[0], b);
                    else if (int.TryParse(kv[1], NumberStyles.Integer, C, out n)) animator.SetInteger(kv[0], n);
                    else animator.SetFloat(kv[0], (float)Number(kv[1]));
                    break;
                }
        }
    }

    /// <summary>
    /// Collects declared methods level by level, so private methods of base classes are found too.
    /// </summary>
    static IEnumerable<MethodInfo> Methods(Type type)
    {
        for (var t = type; t != null; t = t.BaseType)
            foreach (var m in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) yield return m;
    }

    /// <summary>A value of that type: for an engine type, the object at PATH (a field path or a/b) or its component of that type.</summary>
    static object Argument(string path, Type type)
    {
        // A value of a non-engine type is converted from text.
        if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return Convert(path, type);
        object v = null;
        // A path that fails as a field path is ignored, so it can instead name an object in the
        // hierarchy.
        try { v = Value(Resolve(path)); }
        catch (HostError) { }
        // The object comes from the value, which is a GameObject or a component's object. Failing
        // that, it is the object whose hierarchy path, such as "a/b", equals the text.
        var go = v as GameObject ?? (v is Component ? ((Component)v).gameObject : Engine.Objects.FirstOrDefault(g => Path(g) == path));
        if (type.IsInstanceOfType(v)) return v;
        // Gives the object itself for GameObject, otherwise its first component of the wanted
        // type.
        var found = type == typeof(GameObject) ? (object)go : go == null ? null : go.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
        if (found == null) throw new HostError("no " + type.Name + " at " + path);
        return found;
    }

    /// <summary>
    /// Joins names from the root down with '/'.
    /// </summary>
    static string Path(GameObject g) { return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name; }

    static void Report(MonoBehaviour script)
    {
        // A destroyed script compares equal to null and is marked "(removed)". One whose object is
        // inactive is marked "(off)".
        Console.WriteLine("== " + script.GetType().Name + (script == null ? " (removed)" : !script.gameObject.activeSelf ? " (off)" : ""));
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            Console.WriteLine("  " + f.Name + ": " + ShowAll(f.GetValue(script)));
    }

    /// <summary>
    /// Lists and arrays print element by element inside brackets.
    /// </summary>
    static string ShowAll(object v) { return v is IList && !(v is string) ? "[" + string.Join(", ", ((IList)v).Cast<object>().Select(Show)) + "]" : Show(v); }

    /// <summary>A value as the report prints it; a component adds when its object is off or it is disabled.</summary>
    static string Show(object v)
    {
        // A destroyed engine object compares equal to null and prints as "none".
        if (v == null || v is UnityEngine.Object && (UnityEngine.Object)v == null) return "none";
        if (v is GameObject) return ((GameObject)v).activeSelf ? "on" : "off";
        string shown = Describe(v);
        if (v is Component && !((Component)v).gameObject.activeSelf) shown += ", off";
        if (v is Behaviour && !((Behaviour)v).enabled) shown += ", disabled";
        return shown;
    }

    static string Describe(object v)
    {
        if (v is Text) return "\"" + ((Text)v).text + "\" " + ((Text)v).color;
        if (v is Toggle) return "isOn " + ((Toggle)v).isOn;
        if (v is Button)
        {
            var image = ((Button)v).GetComponent<Image>();
            return "interactable " + ((Button)v).interactable + (image == null ? "" : ", " + image.color);
        }
        if (v is Graphic) return ((Graphic)v).color.ToString();
        if (v is SpriteRenderer) return ((SpriteRenderer)v).color.ToString();
        if (v is AudioSource) return "volume " + ((AudioSource)v).volume.ToString(C) + ", played " + ((AudioSource)v).plays;
        if (v is Transform) return ((Transform)v).position.ToString();
        if (v is Animator)
        {
            var a = (Animator)v;
            // Prints speed followed by each parameter set so far, by name.
            return "speed " + a.speed.ToString(C) + string.Concat(a.Parameters().Select(p => ", " + p.Key + " " + System.Convert.ToString(p.Value, C)));
        }
        if (v is UnityEngine.Object) return ((UnityEngine.Object)v).name;
        return System.Convert.ToString(v, C);
    }

    /// <summary>
    /// Snapshots statics as printed text. It skips constants and fields whose names contain '&lt;',
    /// and adds the public statics of three engine classes.
    /// </summary>
    static Dictionary<string, string> Statics()
    {
        var all = new Dictionary<string, string>();
        foreach (var t in Scene.Scripts.GetTypes())
            foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Where(f => !f.IsLiteral && !f.Name.Contains("<")))
                all[t.Name + "." + f.Name] = ShowAll(f.GetValue(null));
        foreach (var t in new[] { typeof(RenderSettings), typeof(AudioListener), typeof(GUI) })
            foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Static)) all[t.Name + "." + f.Name] = ShowAll(f.GetValue(null));
        // The recenter count lives on the single SDK instance, not in a static field, so it is
        // added by hand.
        all["Cardboard.recentered"] = Cardboard.SDK.recentered.ToString(C);
        return all;
    }
}
