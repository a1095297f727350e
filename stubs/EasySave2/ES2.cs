// Stand-in for Easy Save 2 (ES2): values saved by key in one file under
// Application.persistentDataPath, so they outlive the run; loading a missing key gives the type's
// default.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ES2
{
    static string FilePath => Path.Combine(Application.persistentDataPath, "ES2.txt");

    public static void Save<T>(T data, string identifier)
    {
        Dictionary<string, string> all = ReadAll();
        all[identifier] = Convert.ToString(data, CultureInfo.InvariantCulture);
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(FilePath, all.Select(p => p.Key + "\t" + p.Value));
    }

    public static T Load<T>(string identifier)
    {
        if (!ReadAll().TryGetValue(identifier, out string text))
            return default(T);
        return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
    }

    public static bool Exists(string identifier) => ReadAll().ContainsKey(identifier);

    static Dictionary<string, string> ReadAll()
    {
        if (!File.Exists(FilePath))
            return new Dictionary<string, string>();
        return File.ReadAllLines(FilePath).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
    }
}
