// Stand-in for the Unity player's frame loop, scene and prefab store. The host (the example, or a
// test) registers scene builders and prefabs, passes input in and runs one frame per Frame call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double next;
            public float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static bool building;
        private static string sceneToLoad;
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Builders by scene name; SceneManager.LoadScene runs one at a frame's end.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>Set by Application.Quit: the host stops.</summary>
        public static bool Ended { get; internal set; }

        /// <summary>The objects of the scene, in the order they joined it.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        /// <summary>Takes the object and its children out of the scene and serves it to Resources.Load.</summary>
        public static void AddPrefab(string path, GameObject prefab)
        {
            LeaveTree(prefab);
            prefabs[path] = prefab;
        }

        /// <summary>A key pressed and released within the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.down.Add(key);
            Input.up.Add(key);
        }

        /// <summary>A touch that ends at this screen point in the next frame.</summary>
        public static void TouchEnded(float x, float y)
        {
            Input.touchList.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2(x, y) });
        }

        /// <summary>One frame of dt seconds: Starts, Updates, invokes, visibility, destroys, scene load.</summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour b) behaviours.Add(b);
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started && Live(b))
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            // Only Start and Update run in the frame loop; Unity also calls FixedUpdate,
            // LateUpdate, OnEnable and OnDisable, which this stub never sends.
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started && Live(b)) b.Call("Update");
            }
            foreach (Invocation i in invokes.ToArray())
            {
                if (invokes.Contains(i) && Live(i.target) && i.next <= Time.now + 1e-5)
                {
                    i.next += i.rate;
                    i.target.Call(i.method);
                }
            }
            foreach (GameObject go in objects.ToArray())
            {
                Renderer r = go.GetComponent<Renderer>();
                if (r == null) continue;
                // Visibility is judged against the main camera alone, with a unit-sized box around
                // the position; Unity tests the renderer's real bounds against every camera that
                // renders it.
                bool seen = go.activeInHierarchy && Camera.main && Camera.main.Sees(go.transform.position);
                if (seen != r.visible)
                {
                    r.visible = seen;
                    Send(go, seen ? "OnBecameVisible" : "OnBecameInvisible", null);
                }
            }
            Input.down.Clear();
            Input.up.Clear();
            Input.touchList.Clear();
            foreach (Object o in destroyQueue.ToArray()) Remove(o);
            destroyQueue.Clear();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                // Objects left behind by a scene load are only flagged as destroyed; unlike Unity,
                // no OnDestroy or OnDisable is sent to their scripts.
                foreach (GameObject go in objects.ToArray()) go.destroyed = true;
                objects.Clear();
                invokes.Clear();
                building = true;
                try
                {
                    Scenes[name]();
                }
                finally
                {
                    building = false;
                }
                foreach (GameObject go in objects.ToArray())
                {
                    if (go.activeInHierarchy) AwakeTree(go);
                }
            }
        }

        internal static void Load(string name)
        {
            if (Scenes.ContainsKey(name))
            {
                sceneToLoad = name;
            }
            else
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            }
        }

        private static bool Live(MonoBehaviour b)
        {
            return b && b.gameObject.inScene && b.gameObject.activeInHierarchy;
        }

        internal static void Join(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        internal static void JoinTree(GameObject go)
        {
            if (!go.inScene) Join(go);
            foreach (Transform child in go.transform.children) JoinTree(child.gameObject);
        }

        private static void LeaveTree(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) LeaveTree(child.gameObject);
        }

        /// <summary>
        /// Destroying an object or a component here sends no OnDestroy or OnDisable, which Unity
        /// does send to the scripts involved.
        /// </summary>
        private static void Remove(Object o)
        {
            if (o is GameObject go)
            {
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                MarkTree(go);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        private static void MarkTree(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            invokes.RemoveAll(i => i.target.gameObject == go);
            foreach (Transform child in go.transform.children) MarkTree(child.gameObject);
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                b.Call("Awake");
            }
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) Awake(c);
            foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        internal static MethodInfo FindMethod(Type type, string name, int arity)
        {
            string key = type.FullName + "." + name + "/" + arity;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == arity) found = m;
                }
            }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls the method on each component that has it, with the value where it takes one.</summary>
        internal static bool Send(GameObject go, string method, object value)
        {
            bool any = false;
            foreach (Component c in go.components.ToArray())
            {
                MethodInfo m = FindMethod(c.GetType(), method, 1);
                object[] args = new object[] { value };
                if (m == null || (value != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                {
                    m = FindMethod(c.GetType(), method, 0);
                    args = null;
                }
                if (m == null) continue;
                any = true;
                Invoke(m, c, args);
            }
            return any;
        }

        /// <summary>A script's exception is logged and the frame goes on, as in Unity.</summary>
        internal static void Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Copies the original with its components and children; a field that pointed into the
        /// original's hierarchy points at the copy's counterpart.
        /// </summary>
        internal static T Clone<T>(T original, Tuple<Vector3, Quaternion> place) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            if (place != null)
            {
                copy.transform.position = place.Item1;
                copy.transform.rotation = place.Item2;
            }
            foreach (Object o in map.Values)
            {
                if (o is Transform || !(o is Component)) continue;
                for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Only fields that hold a single Object are redirected to the copy's
                        // counterpart; references held inside lists or arrays keep pointing into
                        // the original hierarchy, where Unity's Instantiate would remap them.
                        if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object counterpart)) f.SetValue(o, counterpart);
                    }
                }
            }
            JoinTree(copy);
            if (!building) AwakeTree(copy);
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every field, private and non-serialized ones included,
                // and shares any list or array between original and copy; Unity's Instantiate
                // copies only serialized fields and gives the copy its own lists and arrays.
                Component k = (Component)c.CopyFields();
                k.gameObject = copy;
                if (k is MonoBehaviour b)
                {
                    b.awoken = false;
                    b.started = false;
                }
                if (k is Renderer r)
                {
                    r.material = new Material(r.material);
                    r.visible = false;
                }
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = child.localPosition;
            }
            return copy;
        }
    }
}
