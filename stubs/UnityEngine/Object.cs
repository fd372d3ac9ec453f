// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour):
// only the members that the scripts and the example call, with the engine's behaviour.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Clone(original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Clone(original, Tuple.Create(position, rotation));
        }

        /// <summary>Done at the end of the frame, as Unity does.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroyQueue.Add(obj);
        }

        internal Object CopyFields()
        {
            return (Object)MemberwiseClone();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        private bool active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool join)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (join) Engine.Join(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>Only active objects in the scene are found; prefabs are not.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public void SetActive(bool value)
        {
            active = value;
            // Activation here only runs pending Awake calls; Unity also sends OnEnable on
            // activation and OnDisable on deactivation, which this stub never does.
            if (value && inScene && !Engine.building) Engine.AwakeTree(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed) return t;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed) found.Add(t);
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too, while Unity's GetComponentInChildren without
            // includeInactive returns only components on active objects.
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            // Unity follows Awake with OnEnable when a component is added; this stub sends no
            // OnEnable.
            if (inScene && !Engine.building && activeInHierarchy) Engine.Awake(c);
            return c;
        }

        /// <summary>
        /// Calls the named method, private ones too, on each component; logs an error when none
        /// has it, as Unity does.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!Engine.Send(this, methodName, value))
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, next = Time.now + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.target == this);
        }

        internal void Call(string method)
        {
            MethodInfo m = Engine.FindMethod(GetType(), method, 0);
            if (m != null) Engine.Invoke(m, this, null);
        }
    }
}
