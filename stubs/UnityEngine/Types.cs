// Stand-in for Unity's value types, settings, input and the parts not rebuilt here (physics,
// rendering, sound, animation): plain objects that remember what was asked of them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 left => new Vector3(-1, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x; this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    /// <summary>Kept as the Euler angles it was given.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;
        public static Quaternion identity => default;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };
        public static Quaternion Euler(Vector3 euler) => new Quaternion { euler = euler };
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    /// <summary>Held in memory while the program runs.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>A press from the start holds for the one frame after it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool mouse;
        static readonly HashSet<string> keys = new HashSet<string>();
        /// <summary>
        /// Only button 0 ever reads as pressed here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouse;
        public static bool GetKeyDown(string name) => keys.Contains(name);
        public static void Click() => mouse = true;
        public static void PressKey(string name) => keys.Add(name);

        internal static void Clear()
        {
            mouse = false;
            keys.Clear();
        }
    }

    public struct Ray { }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>Set by the start: the object under the pointer.</summary>
        public static GameObject underPointer;

        /// <summary>
        /// The ray is ignored: the hit is whatever object the start placed under the pointer,
        /// unlike Unity, which traces the ray against colliders.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { transform = underPointer?.transform };
            return underPointer != null;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Here the first active Camera is main, whatever its tag; Unity picks the camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => FindObjectsOfType(typeof(Camera)).FirstOrDefault() as Camera;
        public Ray ScreenPointToRay(Vector3 position) => new Ray();
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public class Collider : Component { }

    public class MeshCollider : Collider
    {
        public bool convex;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 force, torque;
        /// <summary>
        /// Forces only add up for inspection, even on a kinematic body; Unity moves a non-kinematic
        /// body and ignores forces on a kinematic one.
        /// </summary>
        public void AddForce(Vector3 f) => force += f;
        public void AddTorque(Vector3 t) => torque += t;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool played;
        public void Play() => played = true;
        public void PlayOneShot(AudioClip clip, float volumeScale) => played = true;
    }

    public class Animation : Behaviour
    {
        public string lastPlayed;

        public bool Play(string animation)
        {
            lastPlayed = animation;
            return true;
        }
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }
}
