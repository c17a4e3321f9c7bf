// Stand-in for the Unity engine: only the members that the game's scripts call, kept in memory.
// It is not Unity; it draws, plays and simulates nothing. Engine.cs holds the engine's side of a frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds objects, components, PlayerPrefs, time and the requested scene in memory, which
    /// Engine's frames and the host read and change.
    /// </summary>
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal bool kept;
        private bool active = true;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// Awake runs at once; Start waits for the next frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            // Awake is sent even to an inactive object, unlike Unity, which waits until the object
            // becomes active.
            component.Send("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Calls the named method, public or not, if this component has one, as Unity's messages do.
        /// </summary>
        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, args);
            }
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        private readonly List<Transform> children = new List<Transform>();

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            // The old parent keeps this child and a null parent throws, unlike Unity, which moves
            // the child and detaches it on null.
            parent = newParent;
            newParent.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Calls methodName after time seconds of scaled game time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Engine.time + time });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioClip
    {
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            // Only logs the name, unlike Unity, which plays the clip.
            Debug.Log("play " + gameObject.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values last only for the process and Engine.Reset clears them, unlike Unity's
        /// PlayerPrefs, which persist between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.scene; } }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(Engine.names.IndexOf(name));
        }

        public static void Quit()
        {
            Engine.quit = true;
        }

        /// <summary>
        /// There is no browser: the address is logged.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("open " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return key == Engine.key;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Scrollbar : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }
    }
}
