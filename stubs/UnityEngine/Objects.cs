// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform, coroutines and attributes): only the members the game's scripts call, written from
// how they use them. The frame loop that drives them is UnityEngine.Host.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_bDestroyed;
        string m_strName;

        public virtual string name { get { return m_strName; } set { m_strName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_bDestroyed; }

        // A destroyed object compares equal to null, although its fields stay readable.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        /// <summary>
        /// Only reference identity counts here, while Unity's Equals treats a destroyed object as
        /// equal to null, as its == does.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        // The object goes at the end of the frame.
        public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            // Any target that is neither a GameObject nor a Component throws InvalidCastException
            // here.
            GameObject _go = target as GameObject ?? ((Component)target).gameObject;
            // The stub marks the root of the hierarchy, so a child object keeps its whole tree
            // alive. Unity accepts only root objects, or components on them, and warns otherwise.
            Transform _tranRoot = _go.transform;
            while (_tranRoot.parent != null) _tranRoot = _tranRoot.parent;
            _tranRoot.gameObject.m_bKeep = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // The original must be a GameObject or the cast throws, while Unity also clones from a
            // component and returns the matching component of the copy.
            return (T)(Object)Engine.Clone((GameObject)(Object)original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_listComponent = new List<Component>();
        internal bool m_bActiveSelf = true;
        internal bool m_bKeep;
        readonly Transform m_transform;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_listComponent.Add(m_transform);
            Engine.Register(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_bActiveSelf; } }

        public bool activeInHierarchy
        {
            get { return !m_bDestroyed && m_bActiveSelf && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { Engine.SetActive(this, value); }

        public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in m_listComponent) {
                if (c is T) return (T)c;
            }
            return null;
        }

        // Active objects only, this one first, then its children depth first.
        public T GetComponentInChildren<T>() where T : Component
        {
            T[] _arrFound = GetComponentsInChildren<T>();
            return _arrFound.Length > 0 ? _arrFound[0] : null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> _listFound = new List<T>();
            Collect(this, _listFound);
            return _listFound.ToArray();
        }

        static void Collect<T>(GameObject pObj, List<T> pFound) where T : Component
        {
            if (!pObj.activeInHierarchy) return;
            foreach (Component c in pObj.m_listComponent) {
                if (c is T) pFound.Add((T)c);
            }
            for (int i = 0; i < pObj.transform.childCount; i++) Collect(pObj.transform.GetChild(i).gameObject, pFound);
        }

        // Active objects only.
        public static GameObject Find(string name)
        {
            // Names are compared whole, while Unity reads a name containing '/' as a path down the
            // hierarchy.
            foreach (GameObject go in Engine.AllObjects) {
                if (go.activeInHierarchy && go.name == name) return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag simply gives null in this stub, while Unity throws for a tag that
            // is not defined.
            foreach (GameObject go in Engine.AllObjects) {
                if (go.activeInHierarchy && go.tag == tag) return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public string tag { get { return m_gameObject.tag; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return m_gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return m_gameObject.GetComponentsInChildren<T>(); }

        /// <summary>
        /// Called by the engine each time the component's object becomes active.
        /// </summary>
        internal virtual void OnEngineEnable() { }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_bAwoken, m_bEnabled, m_bStarted;

        // Runs the routine up to its first yield now; it stops when this object is deactivated.
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null));
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal int m_iFrame;
        internal double m_dWakeTime;
        internal bool m_bDone;
    }

    // Waits in scaled time.
    public sealed class WaitForSeconds
    {
        internal readonly float m_fSeconds;
        public WaitForSeconds(float seconds) { m_fSeconds = seconds; }
    }

    public enum Space { World, Self }

    public sealed class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_listChild = new List<Transform>();
        internal Vector3 m_vLocalPosition;
        internal Quaternion m_qLocalRotation = Quaternion.identity;
        internal Vector3 m_vLocalScale = Vector3.one;

        public Transform parent { get { return m_parent; } }
        public int childCount { get { return m_listChild.Count; } }
        public Transform GetChild(int index) { return m_listChild[index]; }

        public Vector3 localPosition { get { return m_vLocalPosition; } set { m_vLocalPosition = value; } }
        public Quaternion localRotation { get { return m_qLocalRotation; } set { m_qLocalRotation = Quaternion.Normalize(value); } }
        public Vector3 localScale { get { return m_vLocalScale; } set { m_vLocalScale = value; } }

        public Vector3 position
        {
            get { return m_parent == null ? m_vLocalPosition : m_parent.TransformPoint(m_vLocalPosition); }
            set { m_vLocalPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_qLocalRotation : m_parent.rotation * m_qLocalRotation; }
            set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        // Read back within 0 to 360.
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return m_qLocalRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            get { return m_parent == null ? m_vLocalScale : Vector3.Scale(m_parent.lossyScale, m_vLocalScale); }
        }

        Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 _vLocal = Quaternion.Inverse(rotation) * (p - position), _vScale = lossyScale;
            return new Vector3(Divide(_vLocal.x, _vScale.x), Divide(_vLocal.y, _vScale.y), Divide(_vLocal.z, _vScale.z));
        }

        static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

        // A direct child by name, active or not.
        public Transform FindChild(string name)
        {
            // Only a direct child with the exact name matches, while Unity's lookup reads a name
            // containing '/' as a path through descendants.
            foreach (Transform t in m_listChild) {
                if (t.name == name) return t;
            }
            return null;
        }

        // Keeps the world position, rotation and scale.
        public void SetParent(Transform p)
        {
            Vector3 _vPosition = position, _vScale = lossyScale;
            Quaternion _qRotation = rotation;
            bool _bWasActive = gameObject.activeInHierarchy;
            if (m_parent != null) m_parent.m_listChild.Remove(this);
            m_parent = p;
            if (p != null) p.m_listChild.Add(this);
            position = _vPosition;
            rotation = _qRotation;
            Vector3 _vParentScale = p == null ? Vector3.one : p.lossyScale;
            m_vLocalScale = new Vector3(Divide(_vScale.x, _vParentScale.x), Divide(_vScale.y, _vParentScale.y), Divide(_vScale.z, _vParentScale.z));
            Engine.ActiveChanged(gameObject, _bWasActive);
        }

        public void SetAsLastSibling()
        {
            // A root object is left in place here, while Unity also reorders root objects within
            // their scene.
            if (m_parent == null) return;
            m_parent.m_listChild.Remove(this);
            m_parent.m_listChild.Add(this);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion _qTurn = Quaternion.AngleAxis(angle, axis);
            position = point + _qTurn * (position - point);
            rotation = _qTurn * rotation;
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_typeRequired;
        public RequireComponent(Type requiredComponent) { m_typeRequired = requiredComponent; }
    }

    // Names an Inspector context-menu entry for the method.
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;
        public ContextMenu(string itemName) { menuItem = itemName; }
    }
}
