// Stand-in for the Unity engine: only the members that src/ calls, plus SendMessage and RunDueInvokes,
// with which a host plays the engine's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        List<(float at, string method)> invokes = new();

        public void Invoke(string methodName, float time) {
          invokes.Add((Time.time + time, methodName));
        }

        public void SendMessage(string methodName) {
          // Unity tries every component and logs an error if none has the method, but this stub
          // searches only this object and throws when the method is missing.
          GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
        }

        public void RunDueInvokes() {
          foreach(var call in invokes.FindAll(c => c.at <= Time.time)) {
              invokes.Remove(call);
              SendMessage(call.method);
          }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Both are writable here, unlike Unity's read-only Time.time and Time.deltaTime.
        /// </summary>
        public static float time, deltaTime;
    }

    public static class PlayerPrefs
    {
        // One "key=value" line per int, in the working directory.
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values = File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new();

        public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }

    public static class GUI
    {
        // Draws by printing the label and its colour.
        public static void Label(Rect position, string text, GUIStyle style) {
          Console.WriteLine(text + " (" + style.normal.textColor + ")");
        }
    }

    public enum Color { black, cyan, red }
    public record struct Rect(float x, float y, float width, float height);
    public class GUISkin { public GUIStyle[] customStyles; }
    public class GUIStyle { public GUIStyleState normal = new(); }
    public class GUIStyleState { public Color textColor; }
    public static class Screen { public static int width = 800; }
    public class HideInInspector : Attribute { }
}
