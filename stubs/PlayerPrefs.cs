// Stand-in for the game engine, which no registry serves: saved values, random numbers and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Saved values, kept in the plain file that the host names (memory only when it names none).
    /// A missing key reads 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>For the host: forgets the values in memory and reads those kept in path.</summary>
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path))
                return;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split('\t', 3);
                values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
            }
        }

        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int number ? number : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string text ? text : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        static void Set(string key, object value)
        {
            values[key] = value;
            if (file != null)
                File.WriteAllLines(file, values.Select(pair => $"{(pair.Value is int ? "int" : "string")}\t{pair.Key}\t{pair.Value}"));
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
