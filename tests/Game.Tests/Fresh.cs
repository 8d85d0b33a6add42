using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new process as far as the game can tell: an empty data folder of its own, a clean engine and the
/// game's static state back at its initial values.
/// </summary>
public static class Fresh
{
    public static string Start()
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable(Application.DataPathVariable, folder);
        Relaunch();
        return folder;
    }

    /// <summary>The same data folder, as when the game is started again.</summary>
    public static void Relaunch()
    {
        EngineHost.Reset();
        if (initial == null)
        {
            initial = new List<KeyValuePair<FieldInfo, object>>();
            foreach (Type t in typeof(BellariaUtils).Assembly.GetTypes().Concat(typeof(FB).Assembly.GetTypes()))
                if (!t.ContainsGenericParameters && (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal)))
                {
                    RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly)
                            initial.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
                }
        }
        foreach (KeyValuePair<FieldInfo, object> field in initial)
            field.Key.SetValue(null, Copy(field.Value));
    }

    // Static fields as they were before any test ran; the runtime cannot run a type initializer twice.
    static List<KeyValuePair<FieldInfo, object>> initial;

    static object Copy(object value)
    {
        if (value is Array)
            return ((Array)value).Clone();
        if ((value is IList || value is IDictionary) && value.GetType().IsGenericType)
            return Activator.CreateInstance(value.GetType(), value);
        return value;
    }
}
