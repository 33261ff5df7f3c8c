// A small stand-in for the Unity engine, not the engine: PlayerPrefs kept as key=value lines in a text file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // The file's path: the PLAYERPREFS_FILE environment variable, or PlayerPrefs.txt beside the program.
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        public static float GetFloat(string key) =>
            Read().TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;
        public static int GetInt(string key) =>
            Read().TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;
        public static void SetFloat(string key, float value) => Write(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetInt(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));

        static Dictionary<string, string> Read() => !File.Exists(path) ? new Dictionary<string, string>()
            : File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
