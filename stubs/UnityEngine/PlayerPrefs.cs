// Stands in for the Unity engine's PlayerPrefs: values live in a plain text file, one "key=value"
// a line, at the path in PLAYERPREFS_PATH (default PlayerPrefs.txt in the working directory). The
// file is read at first use and written when a value changes, so a relaunch sees what a run saved.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";
                    values = File.Exists(path)
                        ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key) =>
            Values.TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;

        public static float GetFloat(string key) =>
            Values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0f;

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        // Writes the file only when the value changes, as Menu sets "Cars" on every frame.
        static void Set(string key, string value)
        {
            if (Values.TryGetValue(key, out string stored) && stored == value)
            {
                return;
            }
            Values[key] = value;
            Save();
        }

        static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }
}
