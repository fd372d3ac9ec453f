/*
 * Reads commands one line at a time and drives the Engine in fixed frames of 1/60 s, printing what
 * each command changed. Run takes a snapshot of the active objects through Lines, runs Command,
 * and then compares a second snapshot with the first. Each object that left prints "- name", and
 * each object that is new or whose line differs prints "+ line". The input commands advance one
 * frame, or more through Frames when a scene loads. Field, Parse and Format turn text into static
 * fields, typed arguments and printable values by reflection. Main loads UImenu first and then
 * reads input until it ends or Engine.Ended is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the typed commands: load, click, key, touch, wait, call, get, set, show, quit. After each
/// one it prints the objects whose line in `show` changed.
/// </summary>
public class Host
{
    /// <summary>
    /// wait divides seconds by this value and rounds to whole frames: wait 1 gives 60 frames, and
    /// wait 0.005 gives 0.3, which rounds to no frame at all.
    /// </summary>
    public const float FrameTime = 1f / 60f;
    private readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
        // load looks scenes up by name, so the builders must be registered before any command
        // runs.
        Scenes.Register();
    }

    public static void Main()
    {
        Host host = new Host(Console.Out);
        host.Run("load UImenu");
        string line;
        while (!Engine.Ended && (line = Console.ReadLine()) != null)
        {
            host.Run(line);
        }
    }

    public void Run(string line)
    {
        // RemoveEmptyEntries keeps doubled spaces from producing empty arguments; a blank line or
        // a line starting with # prints nothing and runs no diff.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        // The baseline for the diff is taken before the command, so frames the command runs are
        // included in what is reported.
        Dictionary<GameObject, string> before = Lines();
        try
        {
            // A missing argument throws IndexOutOfRangeException here, and the catch below reports
            // it.
            if (!Command(words[0], words.Skip(1).ToArray()))
            {
                output.WriteLine("commands: load SCENE [GENERATOR], click NAME, key CODE, touch X Y, wait SECONDS, call NAME METHOD [ARGS], get CLASS.FIELD, set CLASS.FIELD VALUE, show, quit");
                return;
            }
        }
        catch (Exception e)
        {
            // A failed command prints only its message and no diff, even when frames had already
            // run before the failure.
            output.WriteLine("cannot run '" + line + "': " + e.Message);
            return;
        }
        // show and get change nothing, so no diff is printed for them; set does get one.
        if (words[0] == "show" || words[0] == "get") return;
        Dictionary<GameObject, string> after = Lines();
        // An object that is destroyed or no longer activeInHierarchy drops out of Lines, so it is
        // reported as gone.
        foreach (KeyValuePair<GameObject, string> gone in before.Where(b => !after.ContainsKey(b.Key)))
        {
            output.WriteLine("- " + gone.Key.name);
        }
        // A new object, or one whose line changed (a label going from "0" to "300"), is printed in
        // full.
        foreach (KeyValuePair<GameObject, string> now in after.Where(a => !before.TryGetValue(a.Key, out string old) || old != a.Value))
        {
            output.WriteLine("+ " + now.Value);
        }
    }

    private bool Command(string verb, string[] args)
    {
        switch (verb)
        {
            case "load":
                // With no second word the generator goes back to MainSc05, so an earlier choice
                // does not carry into the next load.
                Scenes.Generator = args.Length > 1 ? args[1] : "MainSc05";
                SceneManager.LoadScene(args[0]);
                Frames(1);
                return true;
            case "click":
                // When no active object has that name, Find prints a notice and the click is
                // skipped, but the frame still runs.
                Find(args[0])?.SendMessage("OnClick");
                Frames(1);
                return true;
            case "key":
                // Case is ignored, so "space" finds KeyCode.Space; an unknown name throws and is
                // reported.
                Engine.PressKey(Enum.Parse<KeyCode>(args[0], true));
                Frames(1);
                return true;
            case "touch":
                Engine.TouchEnded(Number(args[0]), Number(args[1]));
                Frames(1);
                return true;
            case "wait":
                Frames((int)Math.Round(Number(args[0]) / FrameTime));
                return true;
            case "call":
                Call(args);
                Frames(1);
                return true;
            case "get":
                output.WriteLine(args[0] + " = " + Format(Field(args[0]).GetValue(null)));
                return true;
            case "set":
                // The text is parsed to the field's own type, and the value is read back so the
                // echo shows what was stored.
                FieldInfo field = Field(args[0]);
                field.SetValue(null, Parse(args[1], field.FieldType));
                output.WriteLine(args[0] + " = " + Format(field.GetValue(null)));
                return true;
            case "show":
                foreach (string line in Lines().Values) output.WriteLine(line);
                return true;
            case "quit":
                Application.Quit();
                return true;
        }
        return false;
    }

    /// <summary>Runs frames; where one loads a scene, one more, so that its Starts have run.</summary>
    private void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.Ended; i++)
        {
            // The first object stands as a marker for the scene. If it differs after the last
            // planned frame, a load happened, and one more frame is added so that Start runs. The
            // check repeats on each added frame.
            GameObject first = Engine.Objects.FirstOrDefault();
            Engine.Frame(FrameTime);
            if (i == count - 1 && Engine.Objects.FirstOrDefault() != first) count++;
        }
    }

    private GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) output.WriteLine("no active object " + name);
        return go;
    }

    /// <summary>A public method of one of the object's components, as another script calls it.</summary>
    private void Call(string[] args)
    {
        GameObject go = Find(args[0]);
        if (go == null) return;
        string[] values = args.Skip(2).ToArray();
        foreach (Component c in go.GetComponents<Component>())
        {
            // The first component, in GetComponents order, with a public method of that name and
            // that number of parameters is used; overloads of equal length are not told apart.
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == args[1] && x.GetParameters().Length == values.Length);
            if (m == null) continue;
            // Each text value is converted to its parameter's type by Parse.
            object[] parameters = m.GetParameters().Select((p, i) => Parse(values[i], p.ParameterType)).ToArray();
            // DoNotWrapExceptions lets the method's own exception reach Run's catch instead of a
            // TargetInvocationException.
            object result = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, parameters, null);
            if (m.ReturnType != typeof(void)) output.WriteLine(args[1] + " returned " + Format(result));
            return;
        }
        output.WriteLine(args[0] + " has no public method " + args[1] + " taking " + values.Length + " values");
    }

    /// <summary>A public static field of a class of the game, as the inspector shows it.</summary>
    private static FieldInfo Field(string path)
    {
        // The split is at the last dot: "MainInfro.GoldNumber" gives the type MainInfro and the
        // field GoldNumber. With no dot, the whole text serves as both the type name and the field
        // name.
        int dot = path.LastIndexOf('.');
        string name = dot > 0 ? path.Substring(0, dot) : path;
        // Only the assembly that holds mainpanel is searched, matching by full or short name.
        Type type = typeof(mainpanel).Assembly.GetTypes().FirstOrDefault(t => t.FullName == name || t.Name == name);
        FieldInfo field = type?.GetField(path.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
        // Constant and readonly fields are refused, for get as well as set.
        if (field == null || field.IsLiteral || field.IsInitOnly) throw new ArgumentException("no public static field " + path);
        return field;
    }

    private static object Parse(string text, Type type)
    {
        // A GameObject argument is found by name among active objects and is null when none
        // matches.
        if (type == typeof(GameObject)) return GameObject.Find(text);
        if (type.IsEnum) return Enum.Parse(type, text, true);
        // The invariant culture makes "1.5" parse the same in every locale.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static string Format(object value)
    {
        // Array elements are formatted one by one and joined, so nested arrays flatten into one
        // list.
        if (value is Array array) return string.Join(", ", array.Cast<object>().Select(Format));
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>Each active object: name, position, rotation, label text and sprite name.</summary>
    private static Dictionary<GameObject, string> Lines()
    {
        Dictionary<GameObject, string> lines = new Dictionary<GameObject, string>();
        foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            Quaternion r = go.transform.rotation;
            string line = go.name + " " + go.transform.position;
            // For a rotation about z alone, z = sin(θ/2) and w = cos(θ/2), so 2·atan2(z, w) gives
            // θ: at 90°, z = w ≈ 0.7071, which gives 2·45 = 90. Zero is left off the line.
            double angle = Math.Round(2 * Math.Atan2(r.z, r.w) * 180 / Math.PI, 1);
            if (angle != 0) line += " rot " + angle.ToString(CultureInfo.InvariantCulture);
            UILabel label = go.GetComponent<UILabel>();
            if (label != null) line += " text \"" + label.text + "\"";
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite != null) line += " sprite " + sprite.spriteName;
            // Lines are keyed by object, not by name, so a rename shows as a change rather than a
            // removal.
            lines[go] = line;
        }
        return lines;
    }
}
