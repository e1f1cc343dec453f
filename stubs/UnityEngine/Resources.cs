// Stand-in for the Unity engine (UnityEngine assembly): Resources, TextAsset, AssetBundle and
// AsyncOperation. Resources are read from the folder Resources.folder (settable; default
// Application.dataPath/Resources, or the UNITY_RESOURCES_PATH environment variable): NAME.prefab is a
// prefab (JSON, see Prefabs), NAME.txt/.bytes/.json/.xml/.csv a TextAsset. An asset bundle file is
// JSON: { "mainAsset": "assetName", "assets": { "assetName": <prefab JSON, or a string for a
// TextAsset, or { "manifest": true } for the bundles' manifest> } }.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool done = true;

        public bool isDone { get { return CheckDone(); } }

        internal virtual bool CheckDone() { return done; }

        /// <summary>
        /// In this stub, progress jumps from 0 to 1. In Unity, it moves through the values in
        /// between while the operation runs.
        /// </summary>
        public float progress { get { return CheckDone() ? 1f : 0f; } }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this("") { }

        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }

        internal TextAsset(byte[] bytes, string name) { data = bytes; this.name = name; }

        public string text { get { return Resources.DecodeText(data); } }

        public byte[] bytes { get { return data; } }

        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml" };
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static string folderValue;

        /// <summary>The folder Resources are read from (a stand-in setting; the engine packs them).</summary>
        public static string folder
        {
            get
            {
                if (folderValue != null) return folderValue;
                string env = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
                return string.IsNullOrEmpty(env) ? Path.Combine(Application.dataPath, "Resources") : env;
            }
            set
            {
                folderValue = value;
                cache.Clear();
            }
        }

        internal static string DecodeText(byte[] data)
        {
            if (data == null) return null;
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>The asset at path (no extension) under the Resources folder; a prefab with no file
        /// is a blank placeholder; an engine asset with no file (material, texture, ...) a blank one.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type type = systemTypeInstance ?? typeof(Object);
            string basePath = Path.Combine(folder, path);
            string assetName = Path.GetFileName(path);
            bool anyType = type == typeof(Object);
            bool wantsPrefab = anyType || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            Object cached;
            bool hasPrefabFile = wantsPrefab && File.Exists(basePath + ".prefab");
            if (anyType || type == typeof(TextAsset))
            {
                if (cache.TryGetValue("text|" + path, out cached) && cached) return cached;
                if (!hasPrefabFile)
                    foreach (string ext in textExtensions)
                        if (File.Exists(basePath + ext))
                            return cache["text|" + path] = new TextAsset(File.ReadAllBytes(basePath + ext), assetName);
                if (type == typeof(TextAsset)) return null;
            }
            // Any type other than a prefab or text gets a new blank instance of that type, even
            // with no file. Unity's Resources.Load returns null for a path that has no asset.
            if (!wantsPrefab)
            {
                if (!cache.TryGetValue(type.FullName + "|" + path, out cached) || !cached)
                    cache[type.FullName + "|" + path] = cached = Blank(type, assetName);
                return cached;
            }
            GameObject go = cache.TryGetValue("prefab|" + path, out cached) && cached ? (GameObject)cached : null;
            if (go == null)
            {
                // A missing prefab file here becomes a placeholder GameObject, and a missing
                // component is added to it. Unity returns null instead.
                go = hasPrefabFile ? LoadPrefabFile(basePath + ".prefab", assetName) : Prefabs.Placeholder(assetName, null);
                cache["prefab|" + path] = go;
            }
            if (anyType || type == typeof(GameObject)) return go;
            Component c = go.GetComponent(type);
            if (c == null && !hasPrefabFile) c = Prefabs.AddToPlaceholder(go, type);
            return c;
        }

        /// <summary>A blank engine asset of the type (a material, texture, clip, ...).</summary>
        internal static Object Blank(Type type, string assetName)
        {
            if (type.IsAbstract || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = assetName;
            return o;
        }

        internal static GameObject LoadPrefabFile(string file, string assetName)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                GameObject go = Prefabs.Build(doc.RootElement);
                if (go.name == "GameObject") go.name = assetName;
                return go;
            }
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // In this stub, unloading is just a forced garbage collection, and the returned
            // operation is already done. In Unity, unloading runs asynchronously and the operation
            // finishes later.
            GC.Collect();
            return new AsyncOperation();
        }
    }

    /// <summary>A bundle's manifest (an entry { "manifest": true } of a bundle file).</summary>
    public sealed class AssetBundleManifest : Object
    {
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, JsonElement> entries = new Dictionary<string, JsonElement>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        JsonDocument document;

        public static AssetBundle LoadFromMemory(byte[] binary) { return LoadFromMemory(binary, "AssetBundle"); }

        internal static AssetBundle LoadFromMemory(byte[] binary, string name)
        {
            if (binary == null || binary.Length == 0) return null;
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(Resources.DecodeText(binary));
            }
            catch (JsonException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle '" + name + "'.");
                return null;
            }
            AssetBundle ab = new AssetBundle { name = name, document = doc };
            JsonElement assets;
            if (doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("assets", out assets))
                foreach (JsonProperty p in assets.EnumerateObject()) ab.entries[p.Name] = p.Value;
            JsonElement main;
            if (doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("mainAsset", out main)) ab.mainName = main.GetString();
            return ab;
        }

        string mainName;

        /// <summary>The bundle's main asset: the one its "mainAsset" names, else its first.</summary>
        public Object mainAsset
        {
            get
            {
                foreach (string n in entries.Keys) return LoadAsset(mainName ?? n);
                return null;
            }
        }

        public Object[] LoadAllAssets()
        {
            List<Object> all = new List<Object>();
            foreach (string n in new List<string>(entries.Keys))
            {
                Object o = LoadAsset(n);
                if (o != null) all.Add(o);
            }
            return all.ToArray();
        }

        public bool Contains(string name) { return entries.ContainsKey(name); }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        public Object LoadAsset(string name, Type type)
        {
            Object o;
            if (loaded.TryGetValue(name, out o) && o) return Pick(o, type);
            JsonElement e;
            if (!entries.TryGetValue(name, out e)) return null;
            if (e.ValueKind == JsonValueKind.String) o = new TextAsset(Encoding.UTF8.GetBytes(e.GetString()), name);
            else if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty("manifest", out JsonElement _)) o = new AssetBundleManifest { name = name };
            else
            {
                GameObject go = Prefabs.Build(e);
                if (go.name == "GameObject") go.name = name;
                o = go;
            }
            loaded[name] = o;
            return Pick(o, type);
        }

        static Object Pick(Object o, Type type)
        {
            if (type.IsInstanceOfType(o)) return o;
            if (o is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object o in loaded.Values) Engine.DestroyNow(o);
            loaded.Clear();
            entries.Clear();
            document?.Dispose();
            document = null;
            destroyed = true;
        }
    }
}
