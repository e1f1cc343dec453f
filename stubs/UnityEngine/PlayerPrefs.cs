// Stand-in for the Unity engine (UnityEngine assembly): PlayerPrefs, kept in the file
// PlayerPrefs.json under Application.persistentDataPath (written by Save).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Preferences live in a dictionary read lazily from PlayerPrefs.json under persistentDataPath
    /// and reread when that path changes; only Save writes the file, whereas Unity also saves on
    /// quit.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                string path = FilePath;
                if (values != null && loadedFrom == path) return values;
                values = new Dictionary<string, object>();
                loadedFrom = path;
                if (File.Exists(path))
                {
                    using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
                        foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                        {
                            // Whole numbers reload as int and others as float, so a saved float of
                            // 2 comes back as int, which GetFloat still returns.
                            if (p.Value.ValueKind == JsonValueKind.String) values[p.Name] = p.Value.GetString();
                            else if (p.Value.TryGetInt32(out int i)) values[p.Name] = i;
                            else values[p.Name] = (float)p.Value.GetDouble();
                        }
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
        }

        public static void SetFloat(string key, float value) { Values[key] = value; }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            if (!Values.TryGetValue(key, out v)) return defaultValue;
            if (v is float f) return f;
            return v is int i ? i : defaultValue;
        }

        public static void SetString(string key, string value) { Values[key] = value ?? ""; }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
        }

        public static void DeleteKey(string key) { Values.Remove(key); }

        /// <summary>Writes the preferences to their file.</summary>
        public static void Save()
        {
            Dictionary<string, object> v = Values;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = true }))
                {
                    w.WriteStartObject();
                    foreach (KeyValuePair<string, object> p in v)
                    {
                        if (p.Value is string s) w.WriteString(p.Key, s);
                        else if (p.Value is int i) w.WriteNumber(p.Key, i);
                        else w.WriteNumber(p.Key, Convert.ToDouble(p.Value, CultureInfo.InvariantCulture));
                    }
                    w.WriteEndObject();
                }
                File.WriteAllBytes(FilePath, ms.ToArray());
            }
        }
    }
}
