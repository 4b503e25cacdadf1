// Stand-in for the Unity engine: AssetBundle. A bundle is a file in the plain JSON object format of
// PrefabReader: { "mainAsset": GameObject, "assets": { "name": GameObject | {"text": "..."} | ... } }.
// A GameObject asset the file does not hold is missing art: a blank placeholder prefab is returned.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Unity's LoadAsset returns null for a name the bundle does not hold; here, when the asked
    /// type can hold a GameObject, a placeholder prefab is made and stored under that name, and a
    /// destroyed asset is replaced the same way.
    /// </summary>
    public sealed class AssetBundle : Object
    {
        internal Object main;
        internal readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        internal AssetBundle() { }

        public Object mainAsset => main;

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            AssetBundle bundle = PrefabReader.ReadBundle(File.ReadAllText(path));
            bundle.name = Path.GetFileName(path);
            return bundle;
        }

        public static AssetBundle LoadFromMemory(byte[] binary) => PrefabReader.ReadBundle(Encoding.UTF8.GetString(binary));

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;

        public Object LoadAsset(string name, Type type)
        {
            if (!assets.TryGetValue(name, out Object asset) || asset.isDestroyed)
            {
                if (!type.IsAssignableFrom(typeof(GameObject))) return null;
                asset = Placeholders.NewPrefab(name);
                assets[name] = asset;
            }
            if (type.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }

        public Object[] LoadAllAssets() => LoadAllAssets(typeof(Object));
        public Object[] LoadAllAssets(Type type)
        {
            List<Object> list = new List<Object>();
            if (main != null && type.IsInstanceOfType(main)) list.Add(main);
            foreach (Object o in assets.Values)
                if (type.IsInstanceOfType(o) && !ReferenceEquals(o, main)) list.Add(o);
            return list.ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                if (!ReferenceEquals(main, null)) main.isDestroyed = true;
                foreach (Object o in assets.Values) o.isDestroyed = true;
            }
            isDestroyed = true;
        }
    }
}
