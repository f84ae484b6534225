// Stand-in for the Unity engine, which does not run here: resources, saved settings, device and
// input values, which the host sets, and the log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        // Reads src/Resources as copied beside the program; the file's ending gives the type, and
        // a missing file gives null. Each asset is loaded once, as in Unity.
        public static Object Load(string path)
        {
            if (loaded.ContainsKey(path))
                return loaded[path];
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
                return null;
            Object asset;
            switch (Path.GetExtension(files[0]))
            {
                case ".txt": asset = new TextAsset { text = File.ReadAllText(files[0]) }; break;
                case ".mat": asset = new Material(); break;
                case ".mesh": asset = new Mesh(); break;
                default: asset = new Sprite(); break;
            }
            asset.name = Path.GetFileName(path);
            return loaded[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) { return values.GetValueOrDefault(key); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum SystemLanguage { English, Serbian }

    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.English;
    }

    public static class Input
    {
        public static bool mouseButton;
        public static float mouseY;

        public static bool GetMouseButton(int button) { return mouseButton; }
        public static float GetAxis(string axisName) { return axisName == "Mouse Y" ? mouseY : 0f; }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
