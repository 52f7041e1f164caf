// Stand-in for Unity's engine, not the engine: vectors, maths, time, input and saved settings, with
// only the members that the scripts and the example call.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public override string ToString() => $"({x}, {y})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class Mathf
    {
        public const float Epsilon = float.Epsilon;

        /// <summary>1 for zero or positive, -1 for negative.</summary>
        public static float Sign(float f)
        {
            return f >= 0f ? 1f : -1f;
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>Waits on the engine's clock, whatever Time.timeScale is.</summary>
    public class WaitForSecondsRealtime
    {
        readonly long until;

        public WaitForSecondsRealtime(float time)
        {
            until = Host.clock + (long)Math.Round(time * 1000);
        }

        public bool keepWaiting => Host.clock < until;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>The axes and the buttons and keys pressed down in this frame.</summary>
    public static class Input
    {
        internal static readonly string[] names = { "Jump", "Attack", "Block", "Escape" };
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();

        public static float GetAxis(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return pressed.Contains(buttonName);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key.ToString());
        }
    }

    /// <summary>Layers get their bits in the order their names are first asked for.</summary>
    public struct LayerMask
    {
        static readonly List<string> layers = new List<string>();

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layer in layerNames)
            {
                if (!layers.Contains(layer))
                {
                    layers.Add(layer);
                }
                mask |= 1 << layers.IndexOf(layer);
            }
            return mask;
        }
    }

    /// <summary>Keys and values kept as lines in a text file in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static float GetFloat(string key)
        {
            return Read().TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0f;
        }

        public static void SetFloat(string key, float value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString(CultureInfo.InvariantCulture);
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}
