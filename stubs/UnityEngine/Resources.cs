// Stand-in for the Unity engine: Resources. Load(path) reads src/Resources/<path>.json (a GameObject in
// the format of PrefabReader) when present; otherwise it returns a placeholder prefab, blank as missing
// art is: a GameObject named after the path's last part (see Placeholders).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance.FullName;
            if (loaded.TryGetValue(key, out Object cached) && !cached.isDestroyed) return cached;
            Object asset = Read(path, systemTypeInstance);
            if (!ReferenceEquals(asset, null)) loaded[key] = asset;
            return asset;
        }

        private static Object Read(string path, Type type)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path);
            string name = Path.GetFileName(path);
            if (type == typeof(TextAsset))
            {
                foreach (string ext in new[] { ".txt", ".bytes", ".json", ".xml", ".csv" })
                    if (File.Exists(file + ext)) return new TextAsset(File.ReadAllBytes(file + ext)) { name = name };
                return null;
            }
            if (type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = File.Exists(file + ".json") ? PrefabReader.ReadGameObject(File.ReadAllText(file + ".json")) : Placeholders.NewPrefab(name);
                return type.IsInstanceOfType(prefab) ? prefab : prefab.GetComponent(type);
            }
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            Object blank = (Object)Activator.CreateInstance(type);
            blank.name = name;
            return blank;
        }

        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1f };

        public static void UnloadAsset(Object assetToUnload)
        {
        }
    }
}
