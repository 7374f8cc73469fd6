// Stand-in for Unity's PlayerPrefs, kept in a JSON file (outside engine that can't be had here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    // A null key is read as the empty key, as the native engine does.
    public static class PlayerPrefs
    {
        static readonly object s_Lock = new object();
        static Dictionary<string, string> s_Values;
        static string s_Folder;

        internal static string Folder
        {
            get
            {
                if (s_Folder == null)
                    s_Folder = Environment.GetEnvironmentVariable("PLAYERPREFS_DIR") ?? AppContext.BaseDirectory;
                return s_Folder;
            }
            set
            {
                lock (s_Lock)
                {
                    s_Folder = value;
                    s_Values = null;
                }
            }
        }

        static string FilePath
        {
            get { return Path.Combine(Folder, "playerprefs.json"); }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        s_Values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? s_Values;
                }
                return s_Values;
            }
        }

        static void Set(string key, string value)
        {
            lock (s_Lock)
            {
                Values[key ?? ""] = value;
                // Every change is written to the file at once, as in DeleteKey, whereas Unity
                // writes prefs to disk on Save or on quit.
                Write();
            }
        }

        static string Get(string key, char kind)
        {
            lock (s_Lock)
            {
                string v;
                if (Values.TryGetValue(key ?? "", out v) && v.Length >= 2 && v[0] == kind)
                    return v.Substring(2);
                return null;
            }
        }

        static void Write()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
        }

        public static bool HasKey(string key)
        {
            lock (s_Lock)
                return Values.ContainsKey(key ?? "");
        }

        public static void DeleteKey(string key)
        {
            lock (s_Lock)
            {
                if (Values.Remove(key ?? ""))
                    Write();
            }
        }

        public static void Save()
        {
            lock (s_Lock)
                Write();
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, 'i');
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static void SetString(string key, string value)
        {
            Set(key, "s:" + value);
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            string v = Get(key, 's');
            return v ?? defaultValue;
        }
    }
}
