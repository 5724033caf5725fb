// Stand-in for the Unity engine: the members the game's scripts call, run in memory.
// There is no renderer, no physics solver and no scene file: the host builds the scene and runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject is removed, and at once; a component passed here stays. Unity destroys
        /// either kind, after the current frame's updates.
        /// </summary>
        public static void Destroy(Object obj)
        {
            SceneManager.objects.Remove(obj as GameObject);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            foreach (Component component in original.components)
            {
                // Components are shallow copies, and the copy starts active whatever the
                // original's state. Unity clones the whole object and keeps its active state.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            if (value != activeSelf)
            {
                activeSelf = value;
                SendMessage(value ? "OnEnable" : "OnDisable");
            }
        }

        public Component AddComponent(Type componentType)
        {
            // Neither Awake nor OnEnable runs here; Unity calls both on a script added to an
            // active object.
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped silently; Unity's SendMessage logs an
            // error by default when nothing receives it.
            foreach (Component component in components.ToArray())
            {
                component.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            SceneManager.Resume(this, routine);
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion localRotation;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 way = target - current;
            float distance = (float)Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            float part = maxDistanceDelta / distance;
            return new Vector3(current.x + way.x * part, current.y + way.y * part, current.z + way.z * part);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static int frameCount;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }
    }

    public static class Application
    {
        public static string openedURL;

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public class Camera
    {
        public static Camera main = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Screen and world points are the same here; Unity maps them through the camera's
            // projection.
            return position;
        }
    }

    public enum ForceMode2D
    {
        Force
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // Velocity changes at once by force × 0.02, with no mass. Unity applies the force at
            // its next physics step, scaled by the body's mass.
            velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
        }
    }

    public class Animator : Component
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string loadedScene;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        public static void LoadScene(string sceneName)
        {
            // The scene empties at once and no objects are loaded; Unity switches scenes on the
            // next frame and builds that scene's saved objects.
            objects.Clear();
            started.Clear();
            routines.Clear();
            loadedScene = sceneName;
        }

        public static void RunFrame(float length)
        {
            Time.frameCount++;
            Time.deltaTime = length * Time.timeScale;
            foreach (MonoBehaviour behaviour in Running())
            {
                if (started.Add(behaviour))
                {
                    behaviour.Call("Start");
                }
            }
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs exactly once per frame while time runs. Unity runs it once for
                // each whole fixed step that fits in the elapsed time, which can be none or
                // several.
                foreach (MonoBehaviour behaviour in Running())
                {
                    behaviour.Call("FixedUpdate");
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                behaviour.Call("Update");
            }
            foreach (var waiting in routines.ToArray())
            {
                routines.Remove(waiting);
                if (!Running().Contains(waiting.owner))
                {
                    continue;
                }
                if (waiting.wait > Time.deltaTime)
                {
                    routines.Add((waiting.owner, waiting.routine, waiting.wait - Time.deltaTime));
                }
                else
                {
                    Resume(waiting.owner, waiting.routine);
                }
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, routine.Current is WaitForSeconds wait ? wait.seconds : 0));
            }
        }

        static MonoBehaviour[] Running()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }
    }
}
