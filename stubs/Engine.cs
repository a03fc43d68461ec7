// Stand-in for the Unity engine: its objects, components and a frame loop (Engine), so the game's
// scripts run without it. Only what the scripts, example/ and tests/ call is here.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in only: the engine's frame loop, its registered scenes (name and builder, in build order)
    /// and its running coroutines.
    /// </summary>
    public static class Engine
    {
        public static List<(string name, Action build)> scenes = new();
        internal static List<GameObject> objects = new();
        static List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new();
        static double now;

        /// <summary>Forgets every object, scene and coroutine.</summary>
        public static void Reset()
        {
            scenes.Clear();
            objects.Clear();
            routines.Clear();
        }

        /// <summary>Plays that many seconds in frames of 1/60 s.</summary>
        public static void Run(float seconds)
        {
            for (var frame = Math.Round(seconds * 60); frame > 0; frame--)
                Step(1f / 60);
        }

        /// <summary>One frame: Start where not yet called, then Update, then the coroutines.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            foreach (var behaviour in Behaviours())
                if (!behaviour.started && Running(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (var behaviour in Behaviours())
                if (behaviour.started && Running(behaviour))
                    Call(behaviour, "Update");
            foreach (var routine in routines.ToList())
                if (!routine.owner.gameObject.activeInHierarchy || routine.owner.destroyed)
                    routines.Remove(routine);
                else if (routine.at <= now)
                {
                    routines.Remove(routine);
                    Resume(routine.owner, routine.routine);
                }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Running(MonoBehaviour behaviour) =>
            behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    /// <summary>Base of everything the engine holds; a destroyed one compares equal to null.</summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) => (object)o == null || o.destroyed;

        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : (object)a == b;

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !Gone(o);

        public static void Destroy(Object o)
        {
            if ((object)o == null)
                return;
            o.destroyed = true;
            if (o is GameObject gameObject)
            {
                Engine.objects.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            if (o is Component component)
                component.gameObject.components.Remove(component);
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).persistent = true;

        /// <summary>The first component of that type on an object that is turned on.</summary>
        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new();
        internal bool persistent;
        bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy => active && !destroyed;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => active = value;

        /// <summary>The first object of that name that is turned on.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine up to its first yield; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random random = new();

        public static int Range(int min, int max) => random.Next(min, max);
    }
}
