// Stands in for Unity's PlayerPrefs: kept in playerprefs.json in the working directory, read at
// first use and written through on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            WriteIndented = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        };

        static string FilePath => Path.Combine(Environment.CurrentDirectory, "playerprefs.json");

        internal static void Forget() { store = null; }

        static Store Data
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), options) ?? new Store() : new Store();
                return store;
            }
        }

        static void Write() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Data, options));

        static void Set<T>(Dictionary<string, T> into, string key, T value)
        {
            Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key);
            into[key] = value;
            Write();
        }

        public static void SetInt(string key, int value) => Set(Data.ints, key, value);
        public static void SetFloat(string key, float value) => Set(Data.floats, key, value);
        public static void SetString(string key, string value) => Set(Data.strings, key, value);
        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Data.floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static void DeleteAll() { store = new Store(); Write(); }
        /// <summary>
        /// Save does nothing here, because every Set and DeleteAll already writes the file. In
        /// Unity, Save is what flushes changes to disk, and they are also written when the
        /// application quits.
        /// </summary>
        public static void Save() { }
    }
}
