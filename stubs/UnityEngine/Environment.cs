// Stand-in for the Unity engine (UnityEngine): time, application, input, log, device and settings
// classes as the game's scripts call them. The device it stands for is an Android phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_time;
        internal static double s_realtime;

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime { get; private set; }

        internal static void Advance(double seconds)
        {
            s_realtime += seconds;
            deltaTime = (float)(seconds * timeScale);
            s_time += seconds * timeScale;
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11,
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// The current folder, where PlayerPrefs are kept.
        /// </summary>
        public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }

        /// <summary>
        /// Stand-in only: set by Quit, so the host can end.
        /// </summary>
        public static bool isQuitRequested { get; internal set; }

        /// <summary>
        /// Stand-in only: the last page or mail link the game asked the device to open.
        /// </summary>
        public static string lastOpenedURL { get; private set; }

        public static void Quit()
        {
            isQuitRequested = true;
            Debug.Log("Application.Quit");
        }

        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Debug.Log("Application.OpenURL " + url);
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return s_keysDown.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The stand-in is a phone, which vibrates.
        /// </summary>
        public static bool supportsVibration { get { return true; } }
    }

    public class WWW
    {
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}
