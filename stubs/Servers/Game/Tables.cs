// Stand-in for the game server's copy of the designers' tables: it reads the rows of the static-data
// bundle that the game ships (src/StreamingAssets/staticdatacenter.unity3d) into the game's own row
// classes, a table being the child named after its row class plus "DataCenter".
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Servers.Game
{
    public class Tables
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
        private readonly Dictionary<Type, object> loaded = new Dictionary<Type, object>();
        private Dictionary<string, string> arrays;

        /// <summary>Every row of the table whose rows are T (empty when the bundle has no such table).</summary>
        public List<T> Rows<T>()
        {
            if (loaded.TryGetValue(typeof(T), out object rows))
                return (List<T>)rows;
            if (arrays == null)
                Load();
            List<T> list = arrays.TryGetValue(typeof(T).Name + "DataCenter", out string json) ? JsonSerializer.Deserialize<List<T>>(json, Options) : new List<T>();
            loaded[typeof(T)] = list;
            return list;
        }

        private void Load()
        {
            arrays = new Dictionary<string, string>();
            string path = Path.Combine(UnityEngine.Application.streamingAssetsPath, "staticdatacenter.unity3d");
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
            {
                foreach (JsonElement table in doc.RootElement.GetProperty("mainAsset").GetProperty("children").EnumerateArray())
                    foreach (JsonElement component in table.GetProperty("components").EnumerateArray())
                        if (component.TryGetProperty("fields", out JsonElement fields) && fields.TryGetProperty("array", out JsonElement array))
                            arrays[table.GetProperty("name").GetString()] = array.GetRawText();
            }
        }
    }
}
