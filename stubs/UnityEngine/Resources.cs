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
            bool prefab = systemTypeInstance.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(systemTypeInstance);
            string key = prefab ? path : path + "|" + systemTypeInstance.FullName;
            if (!loaded.TryGetValue(key, out Object asset) || asset.isDestroyed)
            {
                asset = prefab ? ReadPrefab(path) : Read(path, systemTypeInstance);
                if (ReferenceEquals(asset, null)) return null;
                loaded[key] = asset;
            }
            if (!prefab || systemTypeInstance.IsInstanceOfType(asset)) return asset;
            return ((GameObject)asset).GetComponent(systemTypeInstance);
        }

        private static GameObject ReadPrefab(string path)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path + ".json");
            // A missing file gives a placeholder, where Unity's Resources.Load returns null.
            return File.Exists(file) ? PrefabReader.ReadGameObject(File.ReadAllText(file)) : Placeholders.NewPrefab(Path.GetFileName(path));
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
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            // Gives a blank object though no file exists; Unity returns null for a path with no
            // asset.
            Object blank = (Object)Activator.CreateInstance(type);
            blank.name = name;
            return blank;
        }

        /// <summary>
        /// Unloads nothing and keeps the cache, unlike Unity, which frees unused assets.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }
}
