// Stand-in for the Unity engine: objects, components, messages, coroutines and the frame loop
// that a host drives (shared/DESIGN.md, "The engine stand-in"). It is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = string.Empty;

        public static void Destroy(Object obj)
        {
            if (obj is Component c && c.gameObject != null) c.gameObject.components.Remove(c);
            if (obj is MonoBehaviour b) b.StopAllCoroutines();
            if (obj is GameObject go) Engine.scene.Remove(go);
        }

        /// <summary>Copies a prefab's object and its components into the running scene.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject { name = source.name };
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                Component part = (Component)c.MemberwiseClone();
                part.gameObject = copy;
                copy.components.Add(part);
            }
            Engine.Add(copy);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Transform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class GameObject : Object
    {
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(string className) { return AddComponent(Type.GetType("UnityEngine." + className)); }

        /// <summary>A component added to an object of the running scene wakes at once.</summary>
        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            components.Add(c);
            if (Engine.scene.Contains(this)) Engine.Send(c, "Awake");
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Routine r = new Engine.Routine { owner = this, body = routine };
            if (Engine.Step(r)) Engine.routines.Add(r);
            return r.coroutine;
        }

        public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.owner == this); }
    }

    /// <summary>A started routine; a routine that yields it waits until it has ended.</summary>
    public class Coroutine
    {
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The frame loop. A host sets LoadScene (it makes a scene's objects and answers false for a
    /// scene it does not hold) and Print, loads the first scene and then runs frames, one input each.
    /// </summary>
    public static class Engine
    {
        public static Action<string> Print = Console.WriteLine;
        public static Func<string, bool> LoadScene;
        public static bool Stopped;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
            public Coroutine coroutine = new Coroutine();
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static string nextScene;
        internal static bool quitCancelled;
        static int frame;
        static double time;

        /// <summary>Drops the running scene and its coroutines and makes the named one.</summary>
        public static void Load(string name)
        {
            scene.Clear();
            routines.Clear();
            nextScene = null;
            Print("[scene] " + name);
            if (!LoadScene(name))
            {
                Print("[stop] " + name + " is not part of this project");
                Stopped = true;
            }
        }

        /// <summary>Puts an object into the running scene and wakes it; its fields are set already.</summary>
        public static void Add(GameObject go)
        {
            scene.Add(go);
            foreach (Component c in go.components.ToList()) Send(c, "Awake");
        }

        /// <summary>
        /// One frame: Start where due, Update, the coroutines, an OnGUI pass with the input (if any)
        /// and a repaint pass, which is what GUI.LastPass keeps. Answers whether a scene was loaded.
        /// </summary>
        public static bool Frame(UserInput input)
        {
            frame++;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(x => !x.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours()) Send(b, "Update");
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && Due(r) && !Step(r)) routines.Remove(r);
            if (input != null) Pass(input);
            GUI.LastPass = Pass(new UserInput());
            if (nextScene == null) return false;
            Load(nextScene);
            return true;
        }

        public static void Quit()
        {
            quitCancelled = false;
            foreach (MonoBehaviour b in Behaviours()) Send(b, "OnApplicationQuit");
            Print(quitCancelled ? "[quit] cancelled" : "[quit] done");
            Stopped |= !quitCancelled;
        }

        static List<Control> Pass(UserInput input)
        {
            GUI.Begin(input);
            foreach (MonoBehaviour b in Behaviours()) Send(b, "OnGUI");
            return GUI.End();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return scene.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
        }

        static bool Due(Routine r)
        {
            object wait = r.body.Current;
            if (wait is WaitForSeconds) return time >= r.until - 1e-4;
            if (wait is Coroutine c) return c.done;
            return wait is WWW || frame > r.frame;
        }

        /// <summary>Resumes a routine to its next yield; false once it has ended, and its Coroutine is done.</summary>
        internal static bool Step(Routine r)
        {
            if (!Guard(() => r.body.MoveNext()))
            {
                r.coroutine.done = true;
                return false;
            }
            r.frame = frame;
            if (r.body.Current is WaitForSeconds w) r.until = time + w.seconds;
            return true;
        }

        /// <summary>Calls a Unity message by name, private ones too.</summary>
        internal static void Send(Component c, string message)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) Guard(() => { m.Invoke(c, null); return true; });
        }

        /// <summary>An exception is printed, as in Unity's console, and the loop goes on.</summary>
        internal static bool Guard(Func<bool> call)
        {
            try
            {
                return call();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                string where = (e.StackTrace ?? string.Empty).Split('\n')[0].Trim();
                Print("[error] " + e.GetType().Name + ": " + e.Message + " " + where);
                return false;
            }
        }
    }
}
