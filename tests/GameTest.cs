/*
 * Gives each test a clean game by capturing every assignable static field of the game and host
 * assemblies once, then restoring them in each constructor. The constructor then clears
 * PlayerPrefs, routes Console output into Output and builds a new Host on that writer. Tests feed
 * the Host command lines through Run and read results back with helpers built on GameObject.Find.
 * Parallel runs are turned off because all tests share these statics and the Console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new player's values, empty saves and a new example host.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// Filled once, when the class is first used and before any test constructor has changed a
    /// static.
    /// </summary>
    private static readonly List<Tuple<FieldInfo, object>> initial = Snapshot();
    protected readonly StringWriter Output = new StringWriter();
    protected readonly Host Host;

    protected GameTest()
    {
        // Restoring comes first so that values one test changed can't leak into the next, and so
        // the Host below is built on the restored values.
        foreach (Tuple<FieldInfo, object> field in initial) field.Item1.SetValue(null, field.Item2);
        PlayerPrefs.DeleteAll();
        Console.SetOut(Output);
        Host = new Host(Output);
    }

    private static List<Tuple<FieldInfo, object>> Snapshot()
    {
        // Open generic types are skipped because their statics can't be read with GetValue(null);
        // const and readonly fields are skipped so that every captured field can be set back.
        return typeof(mainpanel).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes())
            .Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .Select(f => Tuple.Create(f, f.GetValue(null))).ToList();
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    protected static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<UILabel>().text;
    }

    protected static float X(string name)
    {
        return GameObject.Find(name).transform.position.x;
    }

    protected static float Y(string name)
    {
        return GameObject.Find(name).transform.position.y;
    }

    /// <summary>The active objects of this name.</summary>
    protected static int Count(string name)
    {
        return Engine.Objects.Count(o => o.name == name && o.activeInHierarchy);
    }
}
