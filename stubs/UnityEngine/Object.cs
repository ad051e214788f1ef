// Stand-in for UnityEngine.Object, GameObject, Component, Transform and MonoBehaviour: not the
// engine, only what the game's scripts call. A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        /// <summary>
        /// Takes effect at once and leaves child objects in place, unlike Unity, which destroys at
        /// the end of the frame and takes the children with it.
        /// </summary>
        public static void Destroy(Object o)
        {
            GameObject go = o as GameObject;
            Component c = o as Component;
            if (go != null)
            {
                GameObject.all.Remove(go);
                foreach (Component each in go.components)
                    each.destroyed = true;
            }
            else if (c != null)
                c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        // No scene is ever loaded over another here; EngineLoop.DropScene destroys everything.
        public static void DontDestroyOnLoad(Object o) { }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// Only sets the flag, unlike Unity, which also sends OnEnable or OnDisable to the scripts.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            EngineLoop.Call(c, "Awake");
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>
        /// Matches the whole name only, unlike Unity, which also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name) { return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }

        // Calls the method of that name, public or not, on every component that has one.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                EngineLoop.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { EngineLoop.StartCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutine(routine); }
        public static void print(object message) { Console.WriteLine(message); }
    }

    public class HideInInspector : Attribute { }
}
