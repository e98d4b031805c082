// Stand-in for the Unity engine's values and services (vectors, colours, random numbers, time, input,
// JSON, physics, scene loading), which is not rebuilt here: only what the game's scripts call.
using System;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Random
    {
        private static readonly System.Random source = new System.Random();

        /// <summary>
        /// The top is excluded, so Range(1, 5) gives 1 to 4.
        /// </summary>
        public static int Range(int min, int max) { return source.Next(min, max); }

        public static Color32 ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax)
        {
            float h = Draw(hueMin, hueMax) * 6, s = Draw(saturationMin, saturationMax), v = Draw(valueMin, valueMax);
            // Red, green and blue (n = 5, 3, 1) each fall from v to v(1 - s) as the hue nears their
            // opposite sector.
            Func<int, byte> channel = n =>
            {
                float k = (n + h) % 6;
                return (byte)Math.Round(255 * (v - v * s * Math.Max(0, Math.Min(Math.Min(k, 4 - k), 1))));
            };
            return new Color32(channel(5), channel(3), channel(1), 255);
        }

        private static float Draw(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public static float Min(float a, float b) { return Math.Min(a, b); }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame of the player loop is this long, 50 frames a second.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
    }

    public static class Input
    {
        public static bool GetKeyDown(string name) { return name == PlayerLoop.pressedKey; }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json); }
    }

    public class TextAsset : Object
    {
        public string text;

        public TextAsset(string text) { this.text = text; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Physics
    {
        /// <summary>
        /// The scene's colliders whose object lies within radius of position.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return PlayerLoop.scene.Select(o => o.GetComponent<Collider>()).Where(c =>
            {
                if (c == null)
                {
                    return false;
                }
                Vector3 d = c.transform.position - position;
                return d.x * d.x + d.y * d.y + d.z * d.z <= radius * radius;
            }).ToArray();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { PlayerLoop.sceneToLoad = sceneName; }
    }
}
