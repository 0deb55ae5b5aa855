// Stand-in for the Unity engine's PlayerPrefs: a key-value store kept in one JSON file in the
// working directory, so values survive a restart as Unity keeps them on disk.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Stores ints, floats and strings by key, writing the file on every change.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";

        /// <summary>
        /// The file's contents: one map per value type, as a key holds one type at a time.
        /// </summary>
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static readonly Store store = File.Exists(FileName)
            ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FileName))
            : new Store();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return store.Ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static float GetFloat(string key)
        {
            return store.Floats.TryGetValue(key, out float value) ? value : 0;
        }

        public static string GetString(string key, string defaultValue)
        {
            return store.Strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(store.Ints, key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(store.Floats, key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(store.Strings, key, value);
        }

        static void Set<T>(Dictionary<string, T> map, string key, T value)
        {
            store.Ints.Remove(key);
            store.Floats.Remove(key);
            store.Strings.Remove(key);
            map[key] = value;
            // JSON writes numbers the same whatever the machine's culture.
            File.WriteAllText(FileName, JsonSerializer.Serialize(store));
        }
    }
}
