// Stand-in of the Unity 5 engine (not Unity's code): the runtime that Unity would be. It keeps the
// current scene, runs fixed-step frames, sends the scripts' messages in Unity's order, and loads
// scenes and prefabs from the registries that the host fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        /// <summary>
        /// Every frame adds exactly this much to time, while Unity's frame time follows the real
        /// clock. Here WaitForSeconds and Invoke fall due on 0.02-second steps.
        /// </summary>
        internal const float step = 0.02f;
        internal static float time;
        static int frame;
        internal static string sceneName = "";
        internal static bool quit;
        static bool building;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> prefabCache = new Dictionary<string, GameObject>();
        static string pendingScene;
        static AsyncOperation pendingOperation;
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Action> answers = new List<Action>();
        internal static readonly List<string> errors = new List<string>();
        internal static Action<string> log = s => { };
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly float due;
            internal Invocation(MonoBehaviour owner, string method, float due) { this.owner = owner; this.method = method; this.due = due; }
        }

        sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal object wait;
            internal float resumeAt;
            internal int startedFrame;
        }

        /// <summary>Forgets the scene, the queues, the registries and the saved-data cache.</summary>
        internal static void Reset()
        {
            time = 0; frame = 0; sceneName = ""; quit = false; building = false;
            roots.Clear(); scenes.Clear(); prefabs.Clear(); prefabCache.Clear();
            pendingScene = null; pendingOperation = null;
            destroyQueue.Clear(); startQueue.Clear(); invokes.Clear(); routines.Clear(); answers.Clear(); errors.Clear();
            PlayerPrefs.Forget();
            WWW.sent.Clear();
            AndroidJavaObject.calls.Clear();
            Event.current = null;
            Random.rng = new System.Random();
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in Tree(root)) yield return go;
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            if (go.destroyed) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject c in Tree(child.gameObject)) yield return c;
        }

        // ---- prefabs and instantiation ----

        internal static GameObject Prefab(string path)
        {
            GameObject prefab;
            if (prefabCache.TryGetValue(path, out prefab)) return prefab;
            Func<GameObject> make;
            if (!prefabs.TryGetValue(path, out make)) return null;
            prefab = make();
            prefabCache[path] = prefab;
            return prefab;
        }

        internal static Object Instantiate(Object original)
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if (source == null) return original.CloneAsset();
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            copy.objectName = source.objectName + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (!building && copy.activeInHierarchy) Refresh(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.objectName, false) { activeField = source.activeField, tag = source.tag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            for (int i = 1; i < source.components.Count; i++)
            {
                Component c = source.components[i];
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.go = copy;
                copy.components.Add(clone);
                map[c] = clone;
            }
            if (parent != null)
            {
                roots.Remove(copy);
                copy.transform.parentField = parent;
                parent.children.Add(copy.transform);
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // The engine's own components copy whole; scripts copy what Unity serializes: their public
        // fields of plain values, engine objects, and arrays or lists of those.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly | (engineType ? BindingFlags.NonPublic : 0);
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (f.Name == "parentField" || f.Name == "children" || f.Name == "enabledState") continue;
                    // Unlike Unity, a private field marked SerializeField is never copied, while a
                    // public field marked NonSerialized is. A field holding a serializable class
                    // or struct of the game's own is skipped. Skipped fields keep whatever the
                    // clone's initializers gave them.
                    if (!engineType && !Serialized(f.FieldType)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static bool Serialized(Type t)
        {
            if (t.IsArray) return Serialized(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Assembly == typeof(Engine).Assembly);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if ((object)o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            if (!building && go.activeInHierarchy) Refresh(go, false);
            return c;
        }

        internal static void SetParent(Transform t, Transform parent)
        {
            Vector3 world = t.position;
            bool before = t.gameObject.activeInHierarchy;
            if (t.parentField != null) t.parentField.children.Remove(t); else roots.Remove(t.gameObject);
            t.parentField = parent;
            if (parent != null) parent.children.Add(t);
            else if (!t.gameObject.asset) roots.Add(t.gameObject);
            t.position = world;
            ActiveChanged(t.gameObject, before);
        }

        // ---- activation and messages ----

        internal static void ActiveChanged(GameObject go, bool before)
        {
            if (!building && before != go.activeInHierarchy) Refresh(go);
        }

        /// <summary>
        /// Brings the messages of go (and its children) up to its state: Awake and OnEnable for
        /// what has become active, OnDisable for what no longer is, and Start queued.
        /// </summary>
        static void Refresh(GameObject go, bool children = true)
        {
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed) continue;
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null)
                {
                    if (active && !b.enabledState)
                    {
                        if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                        if (!go.activeInHierarchy || b.enabledState || c.destroyed) continue;
                        b.enabledState = true;
                        Call(b, "OnEnable");
                        if (!b.started && !startQueue.Contains(b)) startQueue.Add(b);
                    }
                    else if (!active && b.enabledState)
                    {
                        b.enabledState = false;
                        Call(b, "OnDisable");
                    }
                }
                Animator a = c as Animator;
                if (a != null && a.enabledState != active)
                {
                    a.enabledState = active;
                    a.Play(active ? "" : null);
                }
            }
            if (children)
                foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        static MethodInfo Method(Type type, string name, bool withArgument)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name + withArgument), out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && candidate.GetParameters().Length <= (withArgument ? 1 : 0)) { m = candidate; break; }
            methods[(type, name + withArgument)] = m;
            return m;
        }

        static void Call(MonoBehaviour b, string name, object argument = null, bool withArgument = false)
        {
            MethodInfo m = Method(b.GetType(), name, withArgument);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 1 ? new[] { argument } : null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Report(Exception e)
        {
            errors.Add(e.ToString());
            log("Exception: " + e);
        }

        /// <summary>SendMessage: every script on an active object that has the method gets it.</summary>
        internal static void SendMessage(GameObject go, string name, object argument)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Call((MonoBehaviour)c, name, argument, true);
        }

        /// <summary>A platform callback, delivered as UnitySendMessage does: next frame, by name.</summary>
        internal static void Answer(string objectName, string method, string argument)
        {
            answers.Add(() =>
            {
                GameObject go = GameObject.Find(objectName);
                if (go != null) SendMessage(go, method, argument);
            });
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body, startedFrame = frame };
            if (Step(r)) routines.Add(r);
            return new Coroutine();
        }

        static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e) { Report(e); return false; }
            r.wait = r.body.Current;
            WaitForSeconds w = r.wait as WaitForSeconds;
            if (w != null) r.resumeAt = time + w.seconds;
            return true;
        }

        static bool Ready(Routine r)
        {
            if (r.wait is WaitForSeconds) return time >= r.resumeAt - 1e-4f;
            if (r.wait is WWW) return ((WWW)r.wait).isDone;
            if (r.wait is AsyncOperation) return ((AsyncOperation)r.wait).isDone;
            // Any other yielded value resumes on the next frame, including a Coroutine, where
            // Unity would wait for that coroutine to finish.
            return r.startedFrame != frame;
        }

        // ---- destruction ----

        internal static void Destroy(Object obj)
        {
            if ((object)obj != null && !obj.destroyed && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            Component c = obj as Component;
            if (c != null)
            {
                Finish(c);
                c.go.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            foreach (GameObject g in new List<GameObject>(Tree(go)))
                foreach (Component part in g.components.ToArray()) Finish(part);
            foreach (GameObject g in new List<GameObject>(Tree(go))) g.destroyed = true;
            if (go.transform.parentField != null) go.transform.parentField.children.Remove(go.transform);
            roots.Remove(go);
        }

        static void Finish(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                if (b.enabledState) { b.enabledState = false; Call(b, "OnDisable"); }
                if (b.awoken) Call(b, "OnDestroy");
                invokes.RemoveAll(i => i.owner == b);
                routines.RemoveAll(r => r.owner == b);
            }
            c.destroyed = true;
        }

        // ---- scenes ----

        internal static void RequestScene(string name, AsyncOperation operation)
        {
            pendingScene = name;
            pendingOperation = operation;
        }

        /// <summary>Unloads the current scene, then builds the named one whole before its Awakes.</summary>
        internal static void LoadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build)) { Report(new InvalidOperationException("Scene '" + name + "' is not in the registry.")); return; }
            Unload();
            sceneName = name;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject root in roots.ToArray())
                if (root.activeInHierarchy) Refresh(root);
        }

        /// <summary>Disables and destroys every object of the scene, as a scene change or quitting does.</summary>
        internal static void Unload()
        {
            foreach (GameObject root in roots.ToArray()) DestroyNow(root);
            roots.Clear(); invokes.Clear(); routines.Clear(); startQueue.Clear(); destroyQueue.Clear();
        }

        // ---- frames ----

        static IEnumerable<MonoBehaviour> Running()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in SceneObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour && ((MonoBehaviour)c).enabledState) list.Add((MonoBehaviour)c);
            return list;
        }

        /// <summary>
        /// One frame in Unity's order: platform callbacks, Start, Update, Invoke, coroutines,
        /// animation events, OnGUI (the key as keyDown then keyUp), then the end of the frame, where
        /// Destroy takes effect and a requested scene loads, or the scene unloads on Quit.
        /// </summary>
        internal static void Frame(KeyCode? key = null)
        {
            time += step;
            frame++;
            Action[] due = answers.ToArray();
            answers.Clear();
            foreach (Action a in due)
            {
                try { a(); } catch (Exception e) { Report(e); }
            }
            while (startQueue.Count > 0)
            {
                MonoBehaviour[] starting = startQueue.ToArray();
                startQueue.Clear();
                foreach (MonoBehaviour b in starting)
                    if (!b.destroyed && !b.started && b.enabledState) { b.started = true; Call(b, "Start"); }
            }
            foreach (MonoBehaviour b in Running())
                if (b.started && b.enabledState && !b.destroyed) Call(b, "Update");
            foreach (Invocation i in invokes.FindAll(i => i.due <= time + 1e-4f).ToArray())
            {
                if (!invokes.Remove(i) || i.owner.destroyed) continue;
                Call(i.owner, i.method);
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r)) continue;
                // Coroutines of an inactive object are dropped only when a frame finds it
                // inactive. An object deactivated and reactivated between frames keeps them
                // running here, whereas Unity stops them when the object is deactivated.
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                if (Ready(r) && !Step(r)) routines.Remove(r);
            }
            foreach (GameObject go in SceneObjects())
                foreach (Component c in go.components.ToArray())
                    if (c is Animator && ((Animator)c).enabledState && !c.destroyed) ((Animator)c).Tick(step);
            // OnGUI runs only on frames given a key, once for keyDown and once for keyUp. Unity
            // calls OnGUI every frame, for layout and repaint events as well.
            if (key != null)
            {
                foreach (EventType type in new[] { EventType.keyDown, EventType.keyUp })
                {
                    Event.current = new Event(type, key.Value);
                    foreach (MonoBehaviour b in Running())
                        if (b.enabledState && !b.destroyed) Call(b, "OnGUI");
                }
                Event.current = null;
            }
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
            if (quit) Unload();
            else if (pendingScene != null)
            {
                string name = pendingScene;
                AsyncOperation operation = pendingOperation;
                pendingScene = null;
                pendingOperation = null;
                LoadScene(name);
                if (operation != null) operation.isDone = true;
            }
        }
    }
}
