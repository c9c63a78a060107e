// Stand-in for Unity's services: Application, scenes, PlayerPrefs (in memory), Debug (standard output),
// WWW (local files and localhost), the Android bridge and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        /// <summary>The app's package name, set by the host.</summary>
        public static string identifier { get; set; } = "";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static void Quit() => Host.quit = true;
        // No browser or store here: the URL is logged.
        public static void OpenURL(string url) => Host.Write("OpenURL: " + url);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void Save() { }
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Write(message?.ToString());
        public static void LogWarning(object message) => Host.Write("Warning: " + message);
        public static void LogError(object message) => Host.Write("Error: " + message);
    }

    /// <summary>Loads a file:// URL or path, or http://localhost and 127.0.0.1, when made; anything else is an
    /// error with no bytes.</summary>
    public class WWW
    {
        public WWW(string url)
        {
            try { bytes = Fetch(url); }
            catch (Exception e) { error = e.Message; }
        }

        public bool isDone => true;
        public string error { get; }
        public byte[] bytes { get; } = new byte[0];

        static byte[] Fetch(string url)
        {
            if (url.StartsWith("http://localhost") || url.StartsWith("http://127.0.0.1"))
            {
                using (var client = new HttpClient()) return client.GetByteArrayAsync(url).GetAwaiter().GetResult();
            }
            if (url.Contains("://") && !url.StartsWith("file://")) throw new IOException("Cannot reach " + url);
            return File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
        }

        // Bad bytes give Unity's 8x8 placeholder.
        public void LoadImageIntoTexture(Texture2D texture)
        {
            try
            {
                StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(bytes);
                texture.width = image.Width;
                texture.height = image.Height;
            }
            catch (Exception)
            {
                texture.width = texture.height = 8;
            }
        }
    }

    /// <summary>The device's stand-in: an object that names what was asked for.</summary>
    public class AndroidJavaObject
    {
        protected readonly string javaName;
        public AndroidJavaObject(string javaName) { this.javaName = javaName; }
        public override string ToString() => javaName;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(javaName + "." + fieldName);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>A scene loads at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.LoadAtEndOfFrame(Host.SceneIndex(sceneName));
        public static void LoadScene(int sceneBuildIndex) => Host.LoadAtEndOfFrame(sceneBuildIndex);
    }
}
