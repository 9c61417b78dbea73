/*
 * Stand-in for the Unity engine: objects, components and the hierarchy. A destroyed object equals
 * null and is false as a bool; positions are world positions and a transform carries its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool alive
        {
            get { return true; }
        }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && o.alive;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        /// <summary>
        /// Returns the bare name here, unlike Unity, which appends the type in parentheses.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        /// <summary>Copies the object, its children and its components' field values; references inside the copy point at the copies.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            // Every instance field not marked NonSerialized is copied, private
                            // ones included; Unity's Instantiate copies only serialized fields, so
                            // a private field without SerializeField keeps its default there.
                            if (!f.IsDefined(typeof(NonSerializedAttribute), false))
                            {
                                f.SetValue(pair.Value, Engine.Remap(f.GetValue(from), map));
                            }
                        }
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            if (!Engine.building)
            {
                Engine.Wake(Engine.Subtree(copy));
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name) { tag = original.tag };
            go.active = original.active;
            go.transform.SetParent(parent);
            go.transform.pos = original.transform.pos;
            go.transform.euler = original.transform.euler;
            go.transform.localScale = original.transform.localScale;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components.Skip(1))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, go.transform, map);
            }
            return go;
        }

        /// <summary>Destroys the object and its children at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Destroying a component here destroys its whole GameObject, unlike Unity, which
            // removes only that component.
            Engine.doomed.Add(obj as GameObject ?? ((Component)obj).gameObject);
        }

        public static void DestroyImmediate(Object obj)
        {
            // As with Destroy, a component passed here takes its whole GameObject with it, where
            // Unity removes just the component.
            Engine.Kill(obj as GameObject ?? ((Component)obj).gameObject);
        }

        /// <summary>Keeps the object's root across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>The components of type T on active objects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, woken, kept, destroyed;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal override bool alive
        {
            get { return !destroyed; }
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value && !Engine.building)
            {
                Engine.Wake(Engine.Subtree(this));
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // This only constructs and attaches the component; Unity runs Awake and OnEnable on a
            // MonoBehaviour added to an active object before AddComponent returns.
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>Looks at this object first, then its active children, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            return Engine.Subtree(this).Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).FirstOrDefault();
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                Engine.Send(c, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.Find(name, false);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here (and null from
            // FindGameObjectWithTag), unlike Unity, which throws.
            return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool alive
        {
            get { return gameObject; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public sealed class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 pos, euler;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Vector3 position
        {
            get { return pos; }
            set
            {
                Vector3 delta = value - pos;
                foreach (GameObject go in Engine.Subtree(gameObject))
                {
                    go.transform.pos = go == gameObject ? value : go.transform.pos + delta;
                }
            }
        }

        /// <summary>Turning about z carries the children around this position.</summary>
        public Vector3 eulerAngles
        {
            get { return euler; }
            set
            {
                // Only the change in z turns the children and their positions; x and y are stored
                // on this transform alone, where Unity turns the whole subtree about all three
                // axes.
                float turn = value.z - euler.z;
                float cos = (float)Math.Cos(turn * Math.PI / 180), sin = (float)Math.Sin(turn * Math.PI / 180);
                foreach (GameObject go in Engine.Subtree(gameObject))
                {
                    Transform t = go.transform;
                    Vector3 d = t.pos - pos;
                    t.pos = pos + new Vector3(d.x * cos - d.y * sin, d.x * sin + d.y * cos, d.z);
                    t.euler = go == gameObject ? value : t.euler + new Vector3(0, 0, turn);
                    t.euler.z = ((t.euler.z % 360) + 360) % 360;
                }
            }
        }

        public Vector3 up
        {
            get
            {
                // Built from z alone, so x and y rotations never tilt up here as they do in Unity.
                double z = euler.z * Math.PI / 180;
                return new Vector3((float)-Math.Sin(z), (float)Math.Cos(z), 0);
            }
        }

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = euler + new Vector3(x, y, z);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized]
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        /// <summary>Runs on scaled time and ends with its object.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.now + time, repeat = repeatRate });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
