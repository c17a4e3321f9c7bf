// Stand-in for the engine's side of a frame, which the host drives in Unity's place: scenes that the
// host registers and builds in code, frames with Start, Update and Invoke, a key press, and contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public float due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<string> names = new List<string>();
        private static readonly List<Action> builders = new List<Action>();
        internal static int scene = -1;
        internal static int pending = -1;
        internal static KeyCode key;
        internal static float time;
        internal static bool quit;

        /// <summary>
        /// True once Application.Quit was called.
        /// </summary>
        public static bool HasQuit { get { return quit; } }

        public static string SceneName { get { return names[scene]; } }

        /// <summary>
        /// The objects alive now, the loaded scene's and those kept with DontDestroyOnLoad.
        /// </summary>
        public static List<GameObject> Objects { get { return new List<GameObject>(objects); } }

        /// <summary>
        /// Forgets every object, scene, invoke and PlayerPrefs value, as a new run of the game.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            names.Clear();
            builders.Clear();
            PlayerPrefs.ints.Clear();
            Advertisements.Advertisement.ready.Clear();
            scene = pending = -1;
            time = 0;
            quit = false;
            Time.timeScale = 1;
            AudioListener.volume = 1;
        }

        /// <summary>
        /// Registers the scene of the next build index; build makes its objects.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            names.Add(name);
            builders.Add(build);
        }

        public static GameObject Named(string name)
        {
            return objects.Find(o => o.name == name);
        }

        /// <summary>
        /// One frame of seconds real time, with pressed down and input (a click, a contact) handled in
        /// it. A scene load takes effect at its end; the new scene's scripts start in the next frame.
        /// </summary>
        public static void Frame(float seconds, KeyCode pressed, Action input)
        {
            key = pressed;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (GameObject o in Objects)
            {
                foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
                {
                    if (o.activeInHierarchy && !script.started)
                    {
                        script.started = true;
                        script.Send("Start");
                    }
                }
            }
            if (input != null)
            {
                input();
            }
            foreach (GameObject o in Objects)
            {
                if (o.activeInHierarchy)
                {
                    foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
                    {
                        script.Send("Update");
                    }
                }
            }
            foreach (Call call in invokes.FindAll(c => c.due <= time))
            {
                invokes.Remove(call);
                call.target.Send(call.method);
            }
            key = KeyCode.None;
            while (pending >= 0)
            {
                scene = pending;
                pending = -1;
                objects.RemoveAll(o => !o.kept);
                invokes.RemoveAll(c => !c.target.gameObject.kept);
                builders[scene]();
            }
        }

        /// <summary>
        /// A contact between a and b: the scripts of each get OnTriggerEnter and OnCollisionEnter with
        /// the other. Both need a Collider.
        /// </summary>
        public static void Touch(GameObject a, GameObject b)
        {
            if (a.GetComponent<Collider>() != null && b.GetComponent<Collider>() != null)
            {
                Contact(a, b);
                Contact(b, a);
            }
        }

        private static void Contact(GameObject self, GameObject other)
        {
            foreach (MonoBehaviour script in self.GetComponents<MonoBehaviour>())
            {
                script.Send("OnTriggerEnter", other.GetComponent<Collider>());
                script.Send("OnCollisionEnter", new Collision { gameObject = other });
            }
        }
    }
}
