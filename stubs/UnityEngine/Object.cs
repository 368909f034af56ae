// Stand-in of the Unity 5 engine (not Unity's code): the object model the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Object
    {
        internal bool destroyed;
        internal string objectName = "";

        public string name
        {
            get { return this is Component c ? c.gameObject.objectName : objectName; }
            set { if (this is Component c) c.gameObject.objectName = value; else objectName = value; }
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }
        public static Object Instantiate(Object original) { return Engine.Instantiate(original); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original); }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeField = true;
        internal bool asset;
        internal string tag = "Untagged";

        internal GameObject(string name, bool asset)
        {
            objectName = name;
            this.asset = asset;
            // Every object here gets a RectTransform as its transform, where Unity gives a plain
            // Transform to objects that are not UI.
            components.Add(new RectTransform { go = this });
            if (!asset) Engine.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return activeField; } }
        internal bool activeInHierarchy
        {
            get
            {
                if (!activeField || destroyed || asset) return false;
                Transform p = transform.parentField;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// This matches only the exact name of an active scene object, while Unity's Find also
        /// takes a path of names split by slashes.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.SceneObjects())
                if (go.objectName == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // The primitive gets only its transform here, while Unity's also carries a mesh, a
            // renderer and a collider.
            return new GameObject(type.ToString(), false);
        }

        public void SetActive(bool value)
        {
            if (activeField == value) return;
            bool before = activeInHierarchy;
            activeField = value;
            Engine.ActiveChanged(this, before);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Engine.AddComponent(this, typeof(T));
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(string type)
        {
            foreach (Component c in go.components)
                if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledState;

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation(this, methodName, Engine.time + time)); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
        // Unity stops by name only the coroutines started by name; these scripts start none that way.
        public void StopCoroutine(string methodName) { }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        internal Vector3 local;
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // World position is the parents' local offsets summed without their rotation or scale,
            // which Unity applies.
            get { return parentField == null ? local : parentField.position + local; }
            set { local = parentField == null ? value : value - parentField.position; }
        }

        // Like Unity, reparenting keeps the world position.
        public Transform parent
        {
            get { return parentField; }
            set { Engine.SetParent(this, value); }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
    }

    public sealed class Coroutine
    {
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class AsyncOperation : YieldInstruction
    {
        internal bool isDone;
    }
}
