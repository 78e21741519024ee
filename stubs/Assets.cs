// Stand-in for Unity's asset loading, JSON and paths (not rebuilt here): Resources reads the Resources
// folder copied next to the binaries, JsonUtility hands on to System.Text.Json with public fields, and
// persistentDataPath is the PersistentData folder next to the binaries.
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
    public static class Resources {
        // A TextAsset or a Sprite, by file name without extension; null when there is none.
        public static T Load<T>(string path) where T : Object {
            string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*");
            if (files.Length == 0) return null;
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(files[0]) } : new Sprite();
            asset.name = path;
            return asset as T;
        }
    }

    public static class JsonUtility {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), Options);
    }

    public static class Application {
        public static string persistentDataPath =>
            Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "PersistentData")).FullName;
    }
}
