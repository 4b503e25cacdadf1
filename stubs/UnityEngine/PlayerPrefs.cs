// Stands in for the Unity engine: PlayerPrefs, kept in the file PlayerPrefs.json in the
// persistent data folder. Save writes it (and so does the end of the process, as quitting does
// on a phone); it is read again when the persistent folder changes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";
        private static Dictionary<string, object> s_Values;
        private static string s_LoadedFrom;
        private static bool s_Dirty;

        static PlayerPrefs()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => { if (s_Dirty && Directory.Exists(s_LoadedFrom)) Save(); };
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                string folder = Host.persistentDataPath;
                if (s_Values == null || s_LoadedFrom != folder)
                {
                    s_Values = Load(Path.Combine(folder, FileName));
                    s_LoadedFrom = folder;
                    s_Dirty = false;
                }
                return s_Values;
            }
        }

        private static Dictionary<string, object> Load(string path)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (!File.Exists(path))
            {
                return values;
            }
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
            {
                foreach (JsonProperty entry in doc.RootElement.EnumerateObject())
                {
                    foreach (JsonProperty typed in entry.Value.EnumerateObject())
                    {
                        switch (typed.Name)
                        {
                            case "int": values[entry.Name] = typed.Value.GetInt32(); break;
                            case "float": values[entry.Name] = typed.Value.GetSingle(); break;
                            default: values[entry.Name] = typed.Value.GetString(); break;
                        }
                    }
                }
            }
            return values;
        }

        public static void Save()
        {
            Dictionary<string, object> values = Values;
            using (FileStream stream = File.Create(Path.Combine(s_LoadedFrom, FileName)))
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
            {
                writer.WriteStartObject();
                foreach (KeyValuePair<string, object> pair in values)
                {
                    writer.WriteStartObject(pair.Key);
                    if (pair.Value is int i)
                    {
                        writer.WriteNumber("int", i);
                    }
                    else if (pair.Value is float f)
                    {
                        writer.WriteNumber("float", f);
                    }
                    else
                    {
                        writer.WriteString("string", (string)pair.Value);
                    }
                    writer.WriteEndObject();
                }
                writer.WriteEndObject();
            }
            s_Dirty = false;
        }

        private static T Get<T>(string key, T defaultValue)
        {
            object value;
            return key != null && Values.TryGetValue(key, out value) && value is T t ? t : defaultValue;
        }

        private static void Set(string key, object value)
        {
            Values[key] = value;
            s_Dirty = true;
        }

        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
            {
                s_Dirty = true;
            }
        }
    }
}
