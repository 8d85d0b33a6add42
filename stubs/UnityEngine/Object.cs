// Engine stand-in: a plain replacement for the Unity engine's object model (Object, GameObject,
// Component, Behaviour, MonoBehaviour, Transform), written for this project from what its scripts call.
// It keeps the state the scripts read and write; it renders nothing and simulates no physics.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public override bool Equals(object o)
        {
            if (o == null)
                return IsNull(this);
            Object other = o as Object;
            return other != null && this == other;
        }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Engine.DestroyLater(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            // A child object passes the flag to its root, while Unity applies DontDestroyOnLoad
            // only to root objects and warns for others; a target that is neither GameObject nor
            // Component is ignored here.
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go != null)
                go.transform.root.gameObject.keep = true;
        }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored, unlike Unity, which gives the clone that rotation.
            return Engine.Clone(original, position);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Object o in Engine.Find(typeof(T), false))
                return (T)o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in Engine.Find(typeof(T), false))
                list.Add((T)o);
            return list.ToArray();
        }
    }

    public class ScriptableObject : Object { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool asset;
        internal bool keep;
        string objectTag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            asset = Engine.assetDepth > 0;
            Transform t = new Transform();
            t.owner = this;
            components.Add(t);
            Engine.AddRoot(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        /// <summary>
        /// Any string is stored as a tag in this stub, while Unity throws when a tag that is not
        /// defined is set.
        /// </summary>
        public string tag { get { return objectTag; } set { objectTag = value; } }
        /// <summary>
        /// Any int is kept, while Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return selfActive; } }

        public bool activeInHierarchy
        {
            get
            {
                Transform p = transform.parentTransform;
                return selfActive && !destroyed && (p == null || p.gameObject.activeInHierarchy);
            }
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

        public void SetActive(bool value)
        {
            if (selfActive == value)
                return;
            bool was = activeInHierarchy;
            selfActive = value;
            if (was != activeInHierarchy)
                Engine.ActiveChanged(this, !was);
        }

        public bool CompareTag(string tag) { return objectTag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T)
                    list.Add((T)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list) where T : Component
        {
            if (!includeInactive && !go.activeInHierarchy)
                return;
            foreach (Component c in go.components)
                if (!c.destroyed && c is T)
                    list.Add((T)c);
            foreach (Transform child in go.transform.children.ToArray())
                Collect(child.gameObject, includeInactive, list);
        }

        public static GameObject Find(string name)
        {
            // Trimming the slashes means a leading '/' does not limit the match to root objects as
            // it does in Unity; the path only has to match the end of an object's parent chain.
            string[] path = name.Trim('/').Split('/');
            foreach (Object o in Engine.Find(typeof(GameObject), false))
            {
                Transform t = ((GameObject)o).transform;
                int i = path.Length - 1;
                while (i >= 0 && t != null && t.name == path[i])
                {
                    t = t.parent;
                    i--;
                }
                if (i < 0)
                    return (GameObject)o;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (Object o in Engine.Find(typeof(GameObject), false))
                if (((GameObject)o).objectTag == tag)
                    list.Add((GameObject)o);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner == null ? null : owner.transform; } }

        public override string name
        {
            get { return owner != null ? owner.name : base.name; }
            set { if (owner != null) owner.name = value; else base.name = value; }
        }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
        public bool CompareTag(string tag) { return owner.CompareTag(tag); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                MonoBehaviour script = this as MonoBehaviour;
                if (script != null && script.awoken && owner != null && owner.activeInHierarchy)
                {
                    if (value)
                        Engine.Enable(script);
                    else
                        Engine.Disable(script);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, live, started;

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke() { Engine.CancelInvokes(this); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Vector3 localEuler;
        Vector3 localScl = new Vector3(1f, 1f, 1f);

        internal Transform() { }

        static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0f ? angle + 360f : angle;
        }

        /// <summary>
        /// Only the Z angle rotates anything here and in position, right, up, Translate and the
        /// point transforms; X and Y Euler angles are stored but, unlike Unity's full rotations,
        /// move nothing.
        /// </summary>
        static Vector3 RotateZ(Vector3 v, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad, c = (float)Math.Cos(r), s = (float)Math.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 scaled = new Vector3(point.x * localScl.x, point.y * localScl.y, point.z * localScl.z);
            Vector3 inParent = localPos + RotateZ(scaled, localEuler.z);
            return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            Vector3 v = RotateZ(inParent - localPos, -localEuler.z);
            return new Vector3(Divide(v.x, localScl.x), Divide(v.y, localScl.y), Divide(v.z, localScl.z));
        }

        float WorldZ { get { return localEuler.z + (parentTransform == null ? 0f : parentTransform.WorldZ); } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 e = parentTransform == null ? localEuler : localEuler + parentTransform.eulerAngles;
                return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
            }
            set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
        }

        public Vector3 localEulerAngles
        {
            get { return new Vector3(Wrap(localEuler.x), Wrap(localEuler.y), Wrap(localEuler.z)); }
            set { localEuler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 p = parentTransform == null ? new Vector3(1f, 1f, 1f) : parentTransform.lossyScale;
                return new Vector3(p.x * localScl.x, p.y * localScl.y, p.z * localScl.z);
            }
        }

        public Vector3 right { get { return RotateZ(new Vector3(1f, 0f, 0f), WorldZ); } }
        public Vector3 up { get { return RotateZ(new Vector3(0f, 1f, 0f), WorldZ); } }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentTransform)
                return;
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position, euler = eulerAngles, scale = lossyScale;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            else
                Engine.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            else if (!gameObject.asset)
                Engine.roots.Add(gameObject);
            if (worldPositionStays)
            {
                position = world;
                eulerAngles = euler;
                Vector3 p = newParent == null ? new Vector3(1f, 1f, 1f) : newParent.lossyScale;
                localScl = new Vector3(Divide(scale.x, p.x), Divide(scale.y, p.y), Divide(scale.z, p.z));
            }
            if (was != gameObject.activeInHierarchy)
                Engine.ActiveChanged(gameObject, !was);
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public void Translate(Vector3 translation) { position = position + RotateZ(translation, WorldZ); }

        public void Rotate(Vector3 eulerAngles) { localEulerAngles = localEuler + eulerAngles; }

        public Vector3 InverseTransformDirection(Vector3 direction) { return RotateZ(direction, -WorldZ); }

        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.children)
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                if (next == null)
                    return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        /// <summary>
        /// Only one required type is taken; Unity's attribute also has constructors for two and
        /// three types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    public class PropertyAttribute : Attribute { }

    /// <summary>
    /// min and max are discarded, while Unity keeps them in the attribute's min and max fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
