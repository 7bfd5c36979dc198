// Stand-in for the Unity engine's platform services: Debug, Application, PlayerPrefs, WWW,
// Random and the inspector attributes. URLs are printed, not opened; the screenshot is a blank
// placeholder PNG, as a phone would write one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string productName = "Game";
        static string dataPath;

        /// <summary>By default a folder named after productName in the user's local data folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), productName);
                Directory.CreateDirectory(path);
                return path;
            }
            set => dataPath = value;
        }

        public static void OpenURL(string url) => Console.WriteLine("[url] " + url);

        public static void CaptureScreenshot(string filename) =>
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename),
                Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg=="));
    }

    /// <summary>Kept in a file in persistentDataPath, written on each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, int> Values
        {
            get
            {
                var file = FilePath;
                if (loadedFrom != file)
                {
                    loadedFrom = file;
                    values = File.Exists(file)
                        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class WWW
    {
        /// <summary>Form encoding: a space becomes "+".</summary>
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>min included, max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute
    {
    }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }
}
