// Stand-in for the Unity engine's value types, services and built-in components that the game's
// scripts call: vectors, colours, time, maths, prefs (in memory), scene loading, input, the immediate
// GUI (printed), physics bodies and colliders, renderers, audio sources and animators.
using System;
using System.Collections.Generic;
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

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
        }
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

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Mathf
    {
        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        // Halves go to the even number, as Unity's Mathf.Round does.
        public static float Round(float f)
        {
            return (float)Math.Round(f, MidpointRounding.ToEven);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Kept in memory for the life of the program.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Takes effect at the start of the next frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.pending = name;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[open url] " + url);
        }
    }

    public enum KeyCode
    {
        A
    }

    /// <summary>No keyboard here: no key is ever down.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }
    }

    /// <summary>Prints what it draws; no button is ever clicked.</summary>
    public static class GUILayout
    {
        public static void Label(string text)
        {
            Console.WriteLine("gui label \"" + text.Replace("\n", "\\n") + "\"");
        }

        public static bool Button(string text)
        {
            Console.WriteLine("gui button \"" + text + "\"");
            return false;
        }

        public static void BeginHorizontal()
        {
            Console.WriteLine("gui begin horizontal");
        }

        public static void EndHorizontal()
        {
            Console.WriteLine("gui end horizontal");
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0f, 0f);
        }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Instantiate copies this reference, so a clone's renderer shares its source's Material,
        /// unlike Unity, where reading material gives each renderer its own instance.
        /// </summary>
        public Material material = new Material();
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        /// <summary>
        /// Only BoxCollider has isTrigger here, unlike Unity, where every Collider has it.
        /// </summary>
        public bool isTrigger;
    }

    /// <summary>No physics runs here: bodies move only when told to.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic;

        public void MovePosition(Vector3 position)
        {
            // Moves the transform at once, unlike Unity, which applies MovePosition at the next
            // physics step.
            transform.position = position;
        }

        public void MoveRotation(Quaternion rotation)
        {
            transform.rotation = rotation;
        }
    }

    /// <summary>There are no clips here: a sound that does not loop ends one second after Play.</summary>
    public class AudioSource : Behaviour
    {
        const float ClipLength = 1f;
        public bool loop;
        public float volume = 1f;
        bool played;
        float playedAt;

        public bool isPlaying
        {
            get { return played && (loop || Time.time - playedAt < ClipLength); }
        }

        public void Play()
        {
            played = true;
            playedAt = Time.time;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }
}
