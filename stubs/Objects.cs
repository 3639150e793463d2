// Stand-in for Unity: scene objects, components and transforms, written from what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies the whole object holding original, with its children. Lists and arrays are new
        /// copies, and references into the copied object point at the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = root.CopyTree(null, map);
            foreach (Component c in map.Values.OfType<Component>())
            {
                c.Remap(map);
            }
            copy.name = root.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }

        /// <summary>
        /// The object leaves the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Scene.destroyed.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Scene.objects.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        /// <summary>
        /// An undefined tag is simply unequal here, where Unity logs an error for a tag that is not
        /// defined.
        /// </summary>
        public bool CompareTag(string tag) => gameObject.tag == tag;

        internal Component Copy() => (Component)MemberwiseClone();

        /// <summary>
        /// Points object references of a copied component at the copies, and gives it its own lists
        /// and arrays.
        /// </summary>
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (Type type = GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(this);
                    if (value is Array array)
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            copy.SetValue(Mapped(copy.GetValue(i), map), i);
                        }
                        f.SetValue(this, copy);
                    }
                    else if (value is IList list && f.FieldType.IsGenericType)
                    {
                        IList copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object item in list)
                        {
                            copy.Add(Mapped(item, map));
                        }
                        f.SetValue(this, copy);
                    }
                    else
                    {
                        f.SetValue(this, Mapped(value, map));
                    }
                }
            }
        }

        static object Mapped(object value, Dictionary<Object, Object> map)
        {
            return value is Object o && map.TryGetValue(o, out Object copy) ? copy : value;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }

    public class ScriptableObject : Object
    {
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Scene.objects.Add(this);
        }

        /// <summary>
        /// Unity runs Awake and OnEnable of an active object's new component inside AddComponent;
        /// this stub only creates and registers the component.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            // Unity's serializer leaves public and serialized lists and arrays empty, never null.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField));
                if (serialized && f.GetValue(component) == null && (f.FieldType.IsArray || typeof(IList).IsAssignableFrom(f.FieldType)))
                {
                    f.SetValue(component, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
                }
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unity reads a name containing slashes as a hierarchy path; this stub only compares whole
        /// names.
        /// </summary>
        public static GameObject Find(string name) => Scene.objects.FirstOrDefault(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Scene.objects.Where(g => g.tag == tag).ToArray();

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.rotation = transform.rotation;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            parent?.children.Add(copy.transform);
            foreach (Component c in components)
            {
                Component cc = c.Copy();
                if (cc is MonoBehaviour mb)
                {
                    mb.awoken = false;
                    mb.started = false;
                }
                map[c] = cc;
                copy.components.Add(cc);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.CopyTree(copy.transform, map);
            }
            return copy;
        }
    }

    /// <summary>
    /// Position is kept relative to the parent; rotation and scale are never anything but the
    /// identity in this game, so points move by translation only.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        /// <summary>
        /// Assigning parent here only sets the field and leaves both children lists as they were,
        /// whereas Unity's parent setter reparents as SetParent does.
        /// </summary>
        public Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 TransformPoint(Vector3 point) => position + point;

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        /// <summary>
        /// The children, in the order they were added.
        /// </summary>
        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenu : Attribute
    {
    }
}
