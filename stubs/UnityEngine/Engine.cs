// Stand-in for the Unity engine: the host's side (the scene, its frames and key presses) and the
// behaviours' coroutines and Invoke, run in scaled game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const double frameTime = 0.02;
        public static List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static double time;
        internal static List<Routine> routines = new List<Routine>();
        internal static List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        internal static bool loading;
        internal static KeyCode? pressed;
        internal static KeyCode? down;
        static Action scene;

        /// <summary>
        /// Registers the builder of scene 0 and builds it; Application.LoadLevel builds it again.
        /// </summary>
        public static void Load(Action builder)
        {
            scene = builder;
            quit = false;
            Build();
        }
        static void Build()
        {
            objects.Clear();
            routines.Clear();
            unstarted.Clear();
            scene();
            StartPending();
        }
        static void StartPending()
        {
            while (unstarted.Count > 0)
            {
                MonoBehaviour behaviour = unstarted[0];
                unstarted.RemoveAt(0);
                behaviour.Call("Start");
            }
        }
        public static void PressKey(KeyCode key)
        {
            pressed = key;
        }
        /// <summary>
        /// One frame: Start on new behaviours, Update on active ones, then the coroutines and
        /// invokes that are due; a scene load asked for during the frame happens at its end.
        /// </summary>
        public static void Frame()
        {
            time += frameTime * Time.timeScale;
            StartPending();
            down = pressed;
            pressed = null;
            // Only the object's own activeSelf is checked, so behaviours under an inactive parent
            // still get Update; Unity skips objects that are inactive anywhere in their hierarchy.
            foreach (GameObject go in objects.Where(o => o.activeSelf).ToArray())
            {
                foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    behaviour.Call("Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                // Coroutines and Invoke calls keep stepping while their object is inactive,
                // whereas Unity stops an object's coroutines when it is deactivated.
                if (!routine.stopped && time >= routine.due - 1e-6)
                {
                    routine.Step();
                }
            }
            down = null;
            if (loading)
            {
                loading = false;
                Build();
            }
        }
    }

    internal class Routine
    {
        public MonoBehaviour owner;
        public string name;
        public IEnumerator body;
        public double due;
        public bool stopped;

        public void Step()
        {
            if (!body.MoveNext())
            {
                Engine.routines.Remove(this);
                return;
            }
            WaitForSeconds wait = body.Current as WaitForSeconds;
            due = Engine.time + (wait != null ? wait.seconds : 0);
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

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Run(null, routine);
        }
        public void StartCoroutine(string methodName)
        {
            Run(methodName, (IEnumerator)Call(methodName));
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Routine routine in Engine.routines.ToArray())
            {
                if (routine.owner == this && routine.name == methodName)
                {
                    routine.stopped = true;
                    Engine.routines.Remove(routine);
                }
            }
        }
        public void Invoke(string methodName, float time)
        {
            Run(null, Later(methodName, time));
        }
        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }
        void Run(string methodName, IEnumerator body)
        {
            Routine routine = new Routine { owner = this, name = methodName, body = body };
            Engine.routines.Add(routine);
            routine.Step();
        }
        internal object Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke(this, null);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.down == key;
        }
    }

    public static class Application
    {
        public static int loadedLevel
        {
            // Always 0 in this stub; Unity returns the index of the last loaded level.
            get { return 0; }
        }
        // The game has one scene, 0, which the host registered with Engine.Load.
        public static void LoadLevel(int index)
        {
            // The index is ignored: the builder registered with Engine.Load runs again at the end
            // of the current Frame, whereas Unity loads the scene with that index.
            Engine.loading = true;
        }
        public static void Quit()
        {
            Engine.quit = true;
        }
    }
}
