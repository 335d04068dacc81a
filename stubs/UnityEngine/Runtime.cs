// Stand-in for the Unity engine's runtime services (Time, Screen, Application, Input, Camera,
// PlayerPrefs, Resources, Debug, SceneManager) and its assets: only the members the game's scripts
// call, written from how they use them.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Host;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        // A fixed frame step, scaled.
        public static float deltaTime { get { return Engine.FrameStep * timeScale; } }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(Engine.DataPath); return Engine.DataPath; }
        }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        // Sends OnApplicationQuit and ends the run.
        public static void Quit() { Engine.Quit(); }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.MousePosition; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.MouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.MouseUp; }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5;

        // The active camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                GameObject _obj = GameObject.FindGameObjectWithTag("MainCamera");
                return _obj ? _obj.GetComponent<Camera>() : null;
            }
        }

        // Orthographic: the screen's height spans twice orthographicSize.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float _fUnits = 2 * orthographicSize / Screen.height;
            Vector3 _vCam = transform.position;
            return new Vector3(_vCam.x + (position.x - Screen.width / 2f) * _fUnits, _vCam.y + (position.y - Screen.height / 2f) * _fUnits, _vCam.z + position.z);
        }
    }

    /// <summary>
    /// Ints kept in PlayerPrefs.txt in the data folder: Save writes it, and it is read back on the
    /// next start.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> s_dictInt;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (s_dictInt == null) {
                    s_dictInt = new Dictionary<string, int>();
                    if (File.Exists(FilePath)) {
                        foreach (string line in File.ReadAllLines(FilePath)) {
                            int _iSplit = line.LastIndexOf('=');
                            if (_iSplit > 0) s_dictInt[line.Substring(0, _iSplit)] = int.Parse(line.Substring(_iSplit + 1));
                        }
                    }
                }
                return s_dictInt;
            }
        }

        internal static void Forget() { s_dictInt = null; }

        public static int GetInt(string key)
        {
            int _iValue;
            return Values.TryGetValue(key, out _iValue) ? _iValue : 0;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            List<string> _listLine = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values) _listLine.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(FilePath, _listLine);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, TextAsset> s_dictText = new Dictionary<string, TextAsset>();

        /// <summary>
        /// A TextAsset from a file shipped under the Resources folder (the path without its
        /// extension), else an asset the host registered under the path, else null.
        /// </summary>
        static Object Load(string path)
        {
            TextAsset _text;
            if (s_dictText.TryGetValue(path, out _text)) return _text;
            string _strFolder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (path.Length > 0 && Directory.Exists(_strFolder)) {
                foreach (string file in Directory.GetFiles(_strFolder, Path.GetFileName(path) + ".*")) {
                    _text = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                    s_dictText[path] = _text;
                    return _text;
                }
            }
            return Engine.FindAsset(path);
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object _asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(_asset) ? _asset : null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public class TextAsset : Object
    {
        readonly string m_strText;
        internal TextAsset(string text) { m_strText = text; }
        public string text { get { return m_strText; } }
    }

    // Blank art.
    public class Sprite : Object { }

    // Blank sound.
    public class AudioClip : Object { }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The switch happens at the end of the frame.
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}

namespace UnityEngine.Audio
{
    // The scripts only import this namespace.
    internal static class AudioNamespace { }
}
