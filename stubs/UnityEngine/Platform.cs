// Stand-in for the Unity engine's platform services: Time, Input, Screen, Application, SystemInfo,
// Debug, JsonUtility, WWW.EscapeURL and Android's Java bridge (AndroidJavaClass, AndroidJavaObject).
// What a player would see on a device (logs, opened links, quitting, the share sheet) is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Web;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; } = Engine.FrameSeconds;
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static bool mouseDown, mouseUp;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 can ever report a press or release here; Unity also reports the other
        /// mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

        internal static void EndFrame()
        {
            mouseDown = mouseUp = false;
            keysDown.Clear();
            keysUp.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public static class Application
    {
        /// <summary>
        /// Fixed at the working directory unless set internally; Unity gives a per-platform app
        /// data folder.
        /// </summary>
        public static string persistentDataPath { get; internal set; } = ".";

        public static void OpenURL(string url) => Host.Print($"url: {url}");

        public static void Quit()
        {
            Host.Print("quit");
            Host.QuitRequested = true;
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel => Environment.MachineName;
        public static string operatingSystem => RuntimeInformation.OSDescription;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print($"log: {message}");
        public static void LogError(object message) => Host.Print($"error: {message}");
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        /// <summary>Malformed text throws ArgumentException, as the engine's parser does.</summary>
        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }
    }

    public sealed class WWW
    {
        /// <summary>Form encoding: a space becomes '+'.</summary>
        public static string EscapeURL(string s) => HttpUtility.UrlEncode(s);
    }

    /// <summary>Records the calls made on it; the activity's startActivity prints the intent it is given.</summary>
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add($"{methodName}({string.Join(", ", args)})");
            // Only records the call and returns the type's default; Unity invokes the Java method
            // and returns its result.
            return default;
        }

        public void Call(string methodName, params object[] args)
        {
            if (className == "currentActivity" && methodName == "startActivity")
            {
                Host.Print($"android: startActivity {string.Join(" ", ((AndroidJavaObject)args[0]).calls)}");
            }
        }

        public T GetStatic<T>(string fieldName)
        {
            // Returns a new object named after the field, or the field name itself as T, instead
            // of reading the Java static field as Unity does.
            object value = typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(fieldName) : fieldName;
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
