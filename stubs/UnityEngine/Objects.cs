// Stand-in for the Unity engine: game objects, their components and the engine's other classes
// that the game's scripts call. Nothing is rendered, played aloud or moved by physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }
        public bool activeSelf { get; private set; }
        public void SetActive(bool value)
        {
            activeSelf = value;
        }
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }
        /// <summary>
        /// As in Unity, a behaviour wakes when it is added and starts before its first frame.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                // Awake runs at once here even when the object is inactive; Unity delays Awake
                // until the object first becomes active.
                behaviour.Call("Awake");
                Engine.unstarted.Add(behaviour);
            }
            return component;
        }
        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }
        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }
        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }
        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }
        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
        public Collider collider
        {
            get { return gameObject.collider; }
        }
        public Rigidbody rigidbody
        {
            get { return gameObject.rigidbody; }
        }
        public Animation animation
        {
            get { return gameObject.animation; }
        }
        public AudioSource audio
        {
            get { return gameObject.audio; }
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field that is not combined with the parent's: moving a parent here leaves its
        /// children where they are, unlike Unity.
        /// </summary>
        public Vector3 position;
        List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                // A null parent throws here; Unity accepts null and moves the object to the scene
                // root.
                value.children.Add(this);
            }
        }
        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public void Set(float newX, float newY, float newZ)
        {
            x = newX;
            y = newY;
            z = newZ;
        }
        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
    }

    public class PhysicMaterial : Object
    {
        public float bounciness;
    }

    public class Material : Object
    {
    }

    public class Collider : Component
    {
        public PhysicMaterial material;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
    }

    public class Animator : Component
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }
        public bool GetBool(string name)
        {
            bool value;
            parameters.TryGetValue(name, out value);
            return value;
        }
    }

    public class Animation : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("AudioSource plays " + clip.name);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the life of the process; Unity keeps PlayerPrefs
        /// in persistent storage across runs.
        /// </summary>
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            values.TryGetValue(key, out value);
            return value;
        }
        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }
        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
