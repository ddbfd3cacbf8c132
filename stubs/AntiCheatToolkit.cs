// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredPrefs as a typed key/value store
// kept in memory for the run (no encryption, no disk), and ObscuredBool as a plain bool.
using System.Collections.Generic;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        static readonly SortedDictionary<string, object> store = new SortedDictionary<string, object>(System.StringComparer.Ordinal);

        static ObscuredPrefs()
        {
            Engine.Resetting += DeleteAll;
        }

        // Not an Anti-Cheat Toolkit member: every key and value, by key, for the host's `prefs` command.
        public static IEnumerable<KeyValuePair<string, object>> All
        {
            get { return new List<KeyValuePair<string, object>>(store); }
        }

        public static bool HasKey(string key)
        {
            return store.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            store.Remove(key);
        }

        /// <summary>
        /// Clears only this in-memory store, whereas Anti-Cheat Toolkit's DeleteAll also wipes
        /// everything saved through Unity's PlayerPrefs.
        /// </summary>
        public static void DeleteAll()
        {
            store.Clear();
        }

        public static int GetInt(string key)
        {
            return Get(key, 0);
        }

        public static void SetInt(string key, int value)
        {
            store[key] = value;
        }

        public static float GetFloat(string key)
        {
            return Get(key, 0f);
        }

        public static void SetFloat(string key, float value)
        {
            store[key] = value;
        }

        public static string GetString(string key)
        {
            return Get(key, "");
        }

        public static void SetString(string key, string value)
        {
            store[key] = value;
        }

        public static bool GetBool(string key)
        {
            return Get(key, false);
        }

        public static void SetBool(string key, bool value)
        {
            store[key] = value;
        }

        // A key holding another type reads as missing.
        static T Get<T>(string key, T missing)
        {
            return store.TryGetValue(key, out object value) && value is T typed ? typed : missing;
        }
    }

    public struct ObscuredBool
    {
        readonly bool value;

        ObscuredBool(bool value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredBool(bool value)
        {
            return new ObscuredBool(value);
        }

        public static implicit operator bool(ObscuredBool obscured)
        {
            return obscured.value;
        }

        public static bool operator ==(ObscuredBool a, bool b)
        {
            return a.value == b;
        }

        public static bool operator !=(ObscuredBool a, bool b)
        {
            return a.value != b;
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredBool other ? other.value == value : obj is bool b && b == value;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
