// Stand-in for the engine's player loop, host side: the scene's objects, the frame loop that sends
// the scripts their messages, the scene list (build settings) and a reset for the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Each frame lasts this long, before Time.timeScale.</summary>
        const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static bool quit;

        /// <summary>The objects in the scene now, for the host to look at.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Registers the scene that SceneManager loads under this name.</summary>
        public static void AddScene(string name, Action build) => SceneManager.scenes[name] = build;

        /// <summary>Takes a made object out of the scene, for Instantiate to copy as a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            return go;
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !quit; i++)
            {
                Time.deltaTime = FrameTime * Time.timeScale;
                Time.time += Time.deltaTime;
                Send("Start", false);
                if (Time.timeScale > 0)
                {
                    Send("FixedUpdate");
                    Physics.Step();
                }
                Send("Update");
                foreach (var invoke in invokes.Where(v => v.due <= Time.time).ToList())
                {
                    invokes.Remove(invoke);
                    if (!invoke.owner.destroyed)
                        Call(invoke.owner, invoke.method);
                }
                foreach (var co in coroutines.ToList())
                {
                    if (co.owner.destroyed || !co.routine.MoveNext())
                        coroutines.Remove(co);
                }
                Send("LateUpdate");
                foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
                {
                    destroys.Remove(d);
                    if (d.obj is GameObject go)
                        Remove(go);
                    else if (d.obj is Component c)
                    {
                        c.gameObject.components.Remove(c);
                        c.destroyed = true;
                    }
                }
                SceneManager.Step();
                Input.buttonsDown.Clear();
            }
        }

        /// <summary>No objects, empty PlayerPrefs and input, time, gravity, scenes and ads as new.</summary>
        public static void Reset()
        {
            Clear();
            SceneManager.scenes.Clear();
            SceneManager.pending = null;
            SceneManager.operation = null;
            PlayerPrefs.DeleteAll();
            Input.axes.Clear();
            Input.keys.Clear();
            Input.buttonsDown.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Advertisements.Advertisement.ready = true;
            Advertisements.Advertisement.outcome = Advertisements.ShowResult.Finished;
            quit = false;
        }

        internal static void Clear()
        {
            foreach (GameObject go in objects.ToList())
                Remove(go);
            destroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            Physics.contacts.Clear();
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            go.components.ForEach(c => c.destroyed = true);
            go.transform.parent?.children.Remove(go.transform);
            foreach (Transform child in go.transform.children.ToList())
                Remove(child.gameObject);
        }

        internal static List<T> Active<T>() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        /// <summary>Sends Start to the behaviours not started yet, or another message to those started, on active objects.</summary>
        static void Send(string message, bool started = true)
        {
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.started == started).ToList();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.gameObject.activeInHierarchy)
                    continue;
                b.started = true;
                Call(b, message);
            }
        }

        /// <summary>Calls a message method found by name, private too; as in the engine, an exception is logged and the frame goes on.</summary>
        internal static void Call(MonoBehaviour b, string method, object arg = null)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
