// Stand-in for the Unity engine: AssetBundleManifest, the dependencies between asset bundles.
// In a bundle file it is an asset written as { "dependencies": { "bundle": ["dependency", ...] } }.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AssetBundleManifest : Object
    {
        internal readonly Dictionary<string, string[]> dependencies = new Dictionary<string, string[]>();

        public string[] GetAllDependencies(string assetBundleName)
            => dependencies.TryGetValue(assetBundleName, out string[] deps) ? (string[])deps.Clone() : new string[0];
    }
}
