// Stand-in for Unity's engine services: Time, yield instructions, Debug and Application (logs
// raise Application.logMessageReceived with a stack trace and go to the console), JsonUtility
// (handed on to System.Text.Json), WWW (file:// URLs), Resources (files under Resources/ beside
// the program: .json text, .wav clips, .prefab component lists), audio, Camera, SystemInfo,
// AndroidJavaClass/AndroidJavaProxy (the Java classes behind them are the ones stubs/Android
// registers) and the attributes the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal float left;

        public WaitForSeconds(float seconds)
        {
            left = seconds;
        }

        internal virtual bool Elapse()
        {
            left -= Time.deltaTime;
            return left <= 0f;
        }
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds)
        {
        }

        internal override bool Elapse()
        {
            left -= Time.unscaledDeltaTime;
            return left <= 0f;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        internal static void Log(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine("[" + type + "] " + text);
            LogCallback handler = logMessageReceived;
            if (handler != null)
            {
                handler(text, new System.Diagnostics.StackTrace(2, false).ToString().TrimEnd(), type);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Log(message, LogType.Log); }
        public static void LogFormat(string format, params object[] args) { Application.Log(string.Format(format, args), LogType.Log); }
        public static void LogWarning(object message) { Application.Log(message, LogType.Warning); }
        public static void LogError(object message) { Application.Log(message, LogType.Error); }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

        public static string ToJson(object obj)
        {
            // Enums are written by name through JsonStringEnumConverter, and public properties are
            // written as well. Unity's JsonUtility writes enums as numbers and skips properties.
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            // Every public field is copied from a freshly read object, so fields missing from the
            // json end up with that object's defaults. Unity's FromJsonOverwrite leaves such
            // fields unchanged.
            object read = JsonSerializer.Deserialize(json, objectToOverwrite.GetType(), options);
            foreach (FieldInfo f in objectToOverwrite.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                f.SetValue(objectToOverwrite, f.GetValue(read));
            }
        }
    }

    public class WWW
    {
        public readonly string text;

        public WWW(string url)
        {
            // The whole file is read in the constructor, so text is ready at once. Unity's WWW
            // loads in the background, and its text is ready only when isDone.
            text = File.ReadAllText(new Uri(url).LocalPath);
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return "device-" + Environment.MachineName; } }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true from here on and nothing is heard. In Unity it turns false when
            // the clip ends.
            isPlaying = true;
        }
    }

    public class Camera : Behaviour
    {
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (typeof(T) == typeof(TextAsset) && File.Exists(file + ".json"))
            {
                return (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file + ".json") };
            }
            if (typeof(T) == typeof(AudioClip) && File.Exists(file + ".wav"))
            {
                // A PCM wave: the byte rate is at 28 and the data size at 40.
                byte[] wav = File.ReadAllBytes(file + ".wav");
                return (T)(Object)new AudioClip { name = path, length = (float)BitConverter.ToInt32(wav, 40) / BitConverter.ToInt32(wav, 28) };
            }
            if (typeof(T) == typeof(GameObject) && File.Exists(file + ".prefab"))
            {
                GameObject prefab = new GameObject(Path.GetFileName(path), false);
                foreach (string line in File.ReadAllLines(file + ".prefab"))
                {
                    if (line.Trim().Length > 0)
                    {
                        prefab.AddComponent(FindType(line.Trim()));
                    }
                }
                return (T)(Object)prefab;
            }
            return null;
        }

        static Type FindType(string typeName)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(typeName);
                if (t != null)
                {
                    return t;
                }
            }
            throw new TypeLoadException(typeName);
        }
    }

    public class AndroidJavaClass
    {
        static readonly Dictionary<string, object> javaClasses = new Dictionary<string, object>();
        readonly object javaClass;

        public AndroidJavaClass(string className)
        {
            javaClasses.TryGetValue(className, out javaClass);
        }

        public static void Register(string className, object implementation)
        {
            javaClasses[className] = implementation;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            javaClass.GetType().GetMethod(methodName).Invoke(javaClass, args);
        }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        public object Invoke(string methodName, object[] args)
        {
            return GetType().GetMethod(methodName).Invoke(this, args);
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
