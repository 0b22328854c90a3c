// Stand-in for the Unity engine: the host's part. It holds the one scene, plays its frames and
// sends the scripts the messages (Start, Update, OnTrigger*2D, OnPointer*) that Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int? loading;
        internal static int active;
        static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject a, GameObject b)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static double time;

        record Routine(MonoBehaviour owner, string name, IEnumerator body, double until);

        /// <summary>Removes every object, then builds the scene registered under index, if any.</summary>
        public static void Load(int index)
        {
            objects.Clear();
            doomed.Clear();
            contacts.Clear();
            started.Clear();
            routines.Clear();
            loading = null;
            active = index;
            if (scenes.TryGetValue(index, out Action build)) build();
        }

        /// <summary>An empty scene, no scene builders, no PlayerPrefs or axes, and time running.</summary>
        public static void Reset()
        {
            scenes.Clear();
            PlayerPrefs.DeleteAll();
            Input.axes.Clear();
            Time.timeScale = 1;
            Load(0);
        }

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts())
                if (script.enabled && started.Add(script)) Call(script, "Start");
            foreach (MonoBehaviour script in Scripts())
                if (script.enabled) Call(script, "Update");
            foreach (Routine routine in routines.Where(r => r.until <= time).ToList())
                if (routines.Remove(routine)) Run(routine.owner, routine.name, routine.body);
            // Here OnTriggerStay2D goes out once per Step for each contact, after Update and the
            // coroutines. Unity sends it from its physics step instead.
            foreach ((GameObject a, GameObject b) in contacts.ToList())
                Trigger("OnTriggerStay2D", a, b);
            foreach (Object obj in doomed)
            {
                if (obj is Component component) component.gameObject.components.Remove(component);
                objects.Remove(obj as GameObject);
                contacts.RemoveAll(c => c.a == obj || c.b == obj);
                routines.RemoveAll(r => r.owner.gameObject == obj);
            }
            doomed.Clear();
            if (loading is int index) Load(index);
        }

        /// <summary>Begins a contact: both objects' scripts get OnTriggerEnter2D with the other's Collider2D (added where it has none).</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            contacts.Add((a, b));
            Trigger("OnTriggerEnter2D", a, b);
        }

        public static void Leave(GameObject a, GameObject b)
        {
            contacts.Remove((a, b));
            Trigger("OnTriggerExit2D", a, b);
        }

        public static void PointerDown(GameObject target) => Press<IPointerDownHandler>(target, h => h.OnPointerDown(new PointerEventData()));

        public static void PointerUp(GameObject target) => Press<IPointerUpHandler>(target, h => h.OnPointerUp(new PointerEventData()));

        static void Press<T>(GameObject target, Action<T> handle)
        {
            foreach (T handler in target.components.OfType<Behaviour>().Where(b => b.enabled).OfType<T>().ToList())
                handle(handler);
        }

        static void Trigger(string message, GameObject a, GameObject b)
        {
            // A missing Collider2D is added on the spot so the message has an argument. Unity
            // sends trigger messages only between objects that already have colliders.
            Send(a, message, b.GetComponent<Collider2D>() ?? b.AddComponent<Collider2D>());
            Send(b, message, a.GetComponent<Collider2D>() ?? a.AddComponent<Collider2D>());
        }

        static void Send(GameObject target, string message, Collider2D other)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
                Call(script, message, other);
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Calls a message by name, public or private, on the script's class or its base classes.</summary>
        internal static object Call(MonoBehaviour script, string message, params object[] args)
        {
            for (Type type = script.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null) return method.Invoke(script, args);
            }
            return null;
        }

        internal static void Run(MonoBehaviour owner, string name, IEnumerator body)
        {
            if (body.MoveNext())
                routines.Add(new Routine(owner, name, body, time + ((body.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Stop(MonoBehaviour owner, string name) => routines.RemoveAll(r => r.owner == owner && r.name == name);
    }
}
