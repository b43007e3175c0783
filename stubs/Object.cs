// Stand-in for the game engine, which no registry serves: its object model (Object, GameObject,
// Component, Behaviour, MonoBehaviour), with only what the scripts and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, DontSave = 52 }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The object is marked destroyed at once, and a component leaves its object's list
        /// immediately, with no OnDestroy. Unity defers the destruction until after the current
        /// update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (var component in go.components)
                    component.destroyed = true;
                foreach (var child in go.transform.children)
                    Destroy(child.gameObject);
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
        }

        /// <summary>Clones original under parent, keeping its local position and rotation.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = Copy(original);
            copy.transform.Attach(parent);
            Engine.Added(copy);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Copy(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Added(copy);
            return copy;
        }

        // Copies the object, its children and their components field by field; references to
        // objects inside the copied hierarchy are pointed at their copies.
        static GameObject Copy(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            Collect(original, copies);
            foreach (var copy in copies.Values)
                for (var type = copy.GetType(); type != typeof(object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(copy, Remapped(field.GetValue(copy), copies));
            var root = (GameObject)copies[original];
            root.name = original.name + "(Clone)";
            root.transform.Attach(null);
            return root;
        }

        static void Collect(GameObject go, Dictionary<Object, Object> copies)
        {
            // MemberwiseClone copies every instance field, private ones included. Unity's
            // Instantiate carries over only serialized fields.
            copies[go] = (Object)go.MemberwiseClone();
            foreach (var component in go.components)
                copies[component] = (Object)component.MemberwiseClone();
            foreach (var child in go.transform.children)
                Collect(child.gameObject, copies);
        }

        static object Remapped(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o)
                return copies.TryGetValue(o, out var copy) ? copy : o;
            if (value is Array array)
            {
                var copied = (Array)array.Clone();
                for (int i = 0; i < copied.Length; i++)
                    copied.SetValue(Remapped(copied.GetValue(i), copies), i);
                return copied;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copied = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                    copied.Add(Remapped(item, copies));
                return copied;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Added(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found)
                    return found;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Wake(this);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(this);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
