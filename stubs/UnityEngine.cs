// Not Unity: a plain stand-in of the Unity engine members that this project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
#pragma warning disable CS0660, CS0661

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T FindObjectOfType<T>() where T : class => Engine.Live.OfType<T>().FirstOrDefault();

        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var root = Clone((original as Component).gameObject, map);
            foreach (var o in map.Values)
                for (var t = o.GetType(); t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(Engine.All))
                        if (f.GetValue(o) is Object v && map.TryGetValue(v, out var n))
                            f.SetValue(o, n);
            // The clone's root is always activated here, unlike Unity, where a copy of an inactive
            // original stays inactive; the copy also keeps the original's name, without Unity's
            // "(Clone)" suffix.
            root.SetActive(true);
            return (T)map[original];
        }

        static GameObject Clone(GameObject g, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)g.MemberwiseClone();
            map[g] = copy;
            Engine.objects.Add(copy);
            copy.components = g.components.Select(c => (Component)(map[c] = (Object)c.MemberwiseClone())).ToList();
            foreach (var t in g.transform.children.ToList())
                Clone(t.gameObject, map);
            return copy;
        }

        public static void Destroy(Object o)
        {
            // Destroying a component takes its whole GameObject with it, and all at once, unlike
            // Unity, which removes only that component and delays destruction until after the
            // current Update loop.
            var g = o as GameObject ?? (o as Component).gameObject;
            foreach (var t in g.transform.children.ToList())
                Destroy(t.gameObject);
            foreach (var m in g.components.OfType<MonoBehaviour>())
                m.Send("OnDestroy");
            Engine.objects.Remove(g);
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf = true;
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        internal bool Active => activeSelf && (!transform.parent || transform.parent.gameObject.Active);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!Active)
                return;
            foreach (var m in components.OfType<MonoBehaviour>().ToList())
                m.Wake();
            foreach (var t in transform.children.Where(t => t.gameObject.activeSelf).ToList())
                t.gameObject.SetActive(true);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour m && Active)
                m.Wake();
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(t => t.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));

        internal void Wake()
        {
            if (Engine.awoken.Add(this))
                Send("Awake");
        }

        internal void Send(string message)
        {
            var type = GetType();
            while (type != typeof(MonoBehaviour) && type.GetMethod(message, Engine.All) == null)
                type = type.BaseType;
            type.GetMethod(message, Engine.All)?.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field here, so moving a parent leaves its children where they are, unlike Unity,
        /// where children follow the parent's transform.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
        internal IEnumerable<Transform> children => Engine.objects.Select(g => g.transform).Where(t => t.parent == this);

        public void Rotate(Vector3 eulers) => rotation.eulerAngles = rotation.eulerAngles + eulers;
    }

    public static class Engine
    {
        internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static List<GameObject> objects = new();
        internal static List<(float, MonoBehaviour, string)> invokes = new();
        internal static HashSet<MonoBehaviour> awoken = new(), started = new();
        internal static IEnumerable<Component> Live => objects.Where(g => g.Active).SelectMany(g => g.components);

        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (var i in invokes.Where(i => i.Item1 <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.Item2)
                    i.Item2.Send(i.Item3);
            }
            var live = Live.OfType<MonoBehaviour>().ToList();
            foreach (var message in new[] { "Start", "Update", "LateUpdate" })
                foreach (var m in live.Where(m => m && (message != "Start" || started.Add(m))))
                    m.Send(message);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at a sixtieth of a second here, unlike Unity, which measures it every frame.
        /// </summary>
        public static float deltaTime = 1f / 60, time;
    }

    public static class Debug
    {
        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { W, S, Space }

    public static class Input
    {
        public static HashSet<KeyCode> held = new();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspectorAttribute : Attribute { }
    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public float volume = 1, pitch = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0, 1); }
    }
}
