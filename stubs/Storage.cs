// Stand-in for the game engine's storage, not the engine itself: PlayerPrefs kept in a JSON file
// that the start or a test chooses, and Resources read from the Resources folder beside the build.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store = new Store();
        static string file;

        /// <summary>For the start and the tests: keeps the prefs in this file, reading what it holds.</summary>
        public static void UseFile(string path)
        {
            file = path;
            store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
        }

        public static int GetInt(string key) => store.Ints.TryGetValue(key, out int v) ? v : 0;
        public static float GetFloat(string key) => store.Floats.TryGetValue(key, out float v) ? v : 0f;
        public static string GetString(string key) => store.Strings.TryGetValue(key, out string v) ? v : "";

        public static void SetInt(string key, int value)
        {
            store.Ints[key] = value;
            Save();
        }

        public static void SetFloat(string key, float value)
        {
            store.Floats[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            store.Strings[key] = value;
            Save();
        }

        static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(store));
        }
    }

    public static class Resources
    {
        /// <summary>A TextAsset with the text of Resources/NAME.txt, or null where there is none.</summary>
        public static object Load(string path, Type systemTypeInstance)
        {
            string name = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (systemTypeInstance != typeof(TextAsset) || !File.Exists(name)) return null;
            return new TextAsset(File.ReadAllText(name));
        }
    }
}
