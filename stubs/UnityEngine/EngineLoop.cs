// Stand-in for the Unity engine's player loop: the frame the host drives (Start, FixedUpdate,
// Update, coroutines, Invoke, LateUpdate, end of frame, Destroy), messages found by name in
// Unity's order, scene loading and the scene and prefab builders the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>One open scene, built by the code the host registered under its name.</summary>
    public sealed class SceneData
    {
        public string Name { get; internal set; }
    }

    public static class EngineLoop
    {
        private class PendingInvoke
        {
            public MonoBehaviour Owner;
            public string Method;
            public float At;
            public float Repeat;
        }

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        private static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly List<AsyncOperation> sceneLoads = new List<AsyncOperation>();
        private static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly List<SceneData> scenes = new List<SceneData>();
        private static int holdMessages;
        private static bool buildingAsset;
        internal static SceneData ActiveScene;
        internal static readonly SceneData DontDestroyScene = new SceneData { Name = "DontDestroyOnLoad" };

        /// <summary>The names of the open scenes, in load order.</summary>
        public static IEnumerable<string> OpenScenes
        {
            get { return scenes.Select(s => s.Name); }
        }

        #region Host registration

        public static void RegisterScene(string sceneName, Action build)
        {
            sceneBuilders[sceneName] = build;
        }

        public static bool HasScene(string sceneName)
        {
            return sceneBuilders.ContainsKey(sceneName);
        }

        /// <summary>Registers the code that builds the prefab that Resources.Load finds under path.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            prefabBuilders[path] = build;
            prefabs.Remove(path);
        }

        internal static GameObject LoadPrefab(string path)
        {
            if (!prefabs.TryGetValue(path, out GameObject prefab) && prefabBuilders.TryGetValue(path, out Func<GameObject> build))
            {
                bool outer = buildingAsset;
                buildingAsset = true;
                holdMessages++;
                try
                {
                    prefab = build();
                }
                finally
                {
                    holdMessages--;
                    buildingAsset = outer;
                }
                prefabs[path] = prefab;
            }
            return prefab;
        }

        /// <summary>Forgets every object (a reference kept to one is now == null), scene, coroutine and
        /// timer, as at a new start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            toDestroy.Clear();
            sceneLoads.Clear();
            scenes.Clear();
            prefabs.Clear();
            ActiveScene = null;
            Time.Reset();
            Input.EndFrame();
        }

        #endregion

        #region Objects

        internal static SceneData SceneForNewObjects()
        {
            return buildingAsset ? null : ActiveScene;
        }

        internal static void Register(GameObject go)
        {
            if (!buildingAsset)
            {
                objects.Add(go);
            }
        }

        internal static IEnumerable<GameObject> LiveGameObjects()
        {
            return objects.Where(g => !g.destroyed && g.scene != null).ToList();
        }

        /// <summary>Active objects and enabled components of the type, in the open scenes.</summary>
        public static IEnumerable<object> LiveObjects(Type type, bool includeInactive)
        {
            foreach (GameObject go in LiveGameObjects())
            {
                if (!includeInactive && !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                }
                foreach (Component c in go.components.ToList())
                {
                    if (type.IsInstanceOfType(c) && !c.destroyed && (includeInactive || !(c is Behaviour b) || b.enabled))
                    {
                        yield return c;
                    }
                }
            }
        }

        internal static IDisposable HoldMessages()
        {
            holdMessages++;
            return new Release();
        }

        private sealed class Release : IDisposable
        {
            public void Dispose()
            {
                holdMessages--;
            }
        }

        internal static void ComponentAdded(Component component)
        {
            if (holdMessages == 0 && component is Behaviour b && component.gameObject.activeInHierarchy)
            {
                Wake(b);
            }
        }

        /// <summary>Awake and OnEnable for every behaviour of an object tree that is active (an object
        /// made while a scene is built wakes with the scene, after its builder).</summary>
        internal static void Awaken(GameObject root)
        {
            if (holdMessages > 0 || !root.activeInHierarchy)
            {
                return;
            }
            foreach (Behaviour b in root.components.OfType<Behaviour>().ToList())
            {
                Wake(b);
            }
            foreach (Transform child in root.transform.children.ToList())
            {
                Awaken(child.gameObject);
            }
        }

        private static void Wake(Behaviour b)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy)
            {
                Send(b, "OnEnable");
            }
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (holdMessages > 0)
            {
                return;
            }
            if (nowActive)
            {
                Awaken(go);
            }
            else
            {
                Deactivate(go);
            }
        }

        private static void Deactivate(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
            {
                if (b.awoken && b.enabled)
                {
                    Send(b, "OnDisable");
                }
                if (b is MonoBehaviour m)
                {
                    StopCoroutines(m, c => true);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            DestroyNow(obj, true);
        }

        /// <summary>deactivate is false for the children of a destroyed object, which its
        /// deactivation has already sent OnDisable.</summary>
        private static void DestroyNow(Object obj, bool deactivate)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (deactivate && go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                foreach (Transform child in go.transform.children.ToList())
                {
                    DestroyNow(child.gameObject, false);
                }
                foreach (Component c in go.components.ToList())
                {
                    DestroyComponent(c, false);
                }
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy)
                {
                    Send(b, "OnDisable");
                }
                DestroyComponent(c, true);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyComponent(Component c, bool detach)
        {
            if (c is MonoBehaviour m)
            {
                StopCoroutines(m, x => true);
                invokes.RemoveAll(i => i.Owner == m);
            }
            if (c is Behaviour b && b.awoken)
            {
                Send(b, "OnDestroy");
            }
            c.destroyed = true;
            if (detach)
            {
                c.gameObject.components.Remove(c);
            }
        }

        #endregion

        #region Messages

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                }
                methods[key] = found;
            }
            return found;
        }

        /// <summary>Calls a message such as "Update" on a behaviour when it has one. An exception
        /// is logged and the frame goes on, as in Unity.</summary>
        public static void Send(Behaviour target, string message)
        {
            MethodInfo method = Method(target.GetType(), message, 0);
            if (method == null)
            {
                return;
            }
            try
            {
                object result = method.Invoke(target, null);
                if (result is IEnumerator routine && message == "Start" && target is MonoBehaviour m)
                {
                    m.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static bool CallByName(MonoBehaviour target, string name, object value)
        {
            MethodInfo method = value == null ? Method(target.GetType(), name, 0) : null;
            method = method ?? Method(target.GetType(), name, 1);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        #endregion

        #region Coroutines and Invoke

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            var c = new Coroutine { Owner = owner, Routine = routine };
            c.Stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.Owner == owner && which(c)).ToList())
            {
                c.Done = true;
                coroutines.Remove(c);
            }
        }

        private static void Step(Coroutine c)
        {
            while (!c.Done)
            {
                IEnumerator top = c.Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (!moved)
                {
                    c.Stack.Pop();
                    if (c.Stack.Count == 0)
                    {
                        Finish(c);
                    }
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    c.Stack.Push(nested);
                    continue;
                }
                c.Waiting = yielded;
                c.YieldFrame = Time.frameCount;
                if (yielded is WaitForSeconds wait)
                {
                    c.ResumeAt = Time.time + wait.seconds;
                }
                return;
            }
        }

        private static void Finish(Coroutine c)
        {
            c.Done = true;
            coroutines.Remove(c);
        }

        private static bool Ready(Coroutine c, bool endOfFrame)
        {
            switch (c.Waiting)
            {
                case WaitForEndOfFrame _:
                    return endOfFrame;
                case WaitForSeconds _:
                    return !endOfFrame && Time.time >= c.ResumeAt;
                case CustomYieldInstruction custom:
                    return !endOfFrame && !custom.keepWaiting;
                case AsyncOperation op:
                    return !endOfFrame && op.isDone;
                case Coroutine other:
                    return !endOfFrame && other.Done;
                default:
                    return !endOfFrame && Time.frameCount > c.YieldFrame;
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.Done && Ready(c, endOfFrame))
                {
                    Step(c);
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invokes.Add(new PendingInvoke { Owner = owner, Method = method, At = Time.time + delay, Repeat = repeat });
        }

        private static void RunInvokes()
        {
            foreach (PendingInvoke i in invokes.Where(i => Time.time >= i.At).OrderBy(i => i.At).ToList())
            {
                if (!invokes.Contains(i))
                {
                    continue;
                }
                if (i.Repeat > 0f)
                {
                    i.At += i.Repeat;
                }
                else
                {
                    invokes.Remove(i);
                }
                if (!i.Owner.destroyed && !CallByName(i.Owner, i.Method, null))
                {
                    Debug.LogError("Trying to Invoke method: " + i.Owner.GetType().Name + "." + i.Method + " couldn't be called.");
                }
            }
        }

        #endregion

        #region Scenes

        internal static void QueueSceneLoad(AsyncOperation op)
        {
            sceneLoads.Add(op);
        }

        private static void RunSceneLoads()
        {
            foreach (AsyncOperation op in sceneLoads.ToList())
            {
                // A queued load reaches 0.9 on the first frame, and the scene opens on a later
                // frame once allowSceneActivation is true, whereas Unity's load takes as many
                // frames as its content needs.
                if (op.progressValue < 0.9f)
                {
                    op.progressValue = 0.9f;
                    continue;
                }
                if (op.allowSceneActivation)
                {
                    sceneLoads.Remove(op);
                    OpenScene(op.sceneName, op.mode);
                    op.progressValue = 1f;
                    op.done = true;
                }
            }
        }

        private static void OpenScene(string sceneName, SceneManagement.LoadSceneMode mode)
        {
            if (mode == SceneManagement.LoadSceneMode.Single)
            {
                foreach (GameObject go in objects.Where(g => !g.destroyed && g.transform.parent == null && g.scene != DontDestroyScene).ToList())
                {
                    DestroyNow(go);
                }
                scenes.Clear();
            }
            var scene = new SceneData { Name = sceneName };
            scenes.Add(scene);
            SceneData previous = ActiveScene;
            if (mode == SceneManagement.LoadSceneMode.Single || previous == null)
            {
                previous = scene;
            }
            ActiveScene = scene;
            int first = objects.Count;
            holdMessages++;
            try
            {
                sceneBuilders[sceneName]();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                holdMessages--;
                ActiveScene = previous;
            }
            foreach (GameObject go in objects.Skip(first).Where(g => g.transform.parent == null).ToList())
            {
                Awaken(go);
            }
        }

        #endregion

        #region Frame

        /// <summary>Runs one frame of dt seconds (scaled by Time.timeScale), in Unity's order.</summary>
        public static void Frame(float dt)
        {
            Time.Advance(dt);
            RunSceneLoads();
            RunStarts();
            // FixedUpdate runs exactly once per frame here, whatever dt and Time.fixedDeltaTime
            // are, whereas Unity runs it zero or more times per frame to keep fixed steps of
            // fixedDeltaTime.
            ForEachBehaviour("FixedUpdate");
            RunStarts();
            ForEachBehaviour("Update");
            RunCoroutines(false);
            RunInvokes();
            ForEachBehaviour("LateUpdate");
            RunCoroutines(true);
            RunDestroys();
            Input.EndFrame();
        }

        /// <summary>Runs frames of dt seconds until seconds of game time (unscaled) have passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0f; t < seconds - 0.0001f; t += dt)
            {
                Frame(dt);
            }
        }

        private static IEnumerable<Behaviour> LiveBehaviours()
        {
            foreach (GameObject go in objects.ToList())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components.ToList())
                {
                    if (c is Behaviour b && !b.destroyed && b.enabled && b.awoken && go.activeInHierarchy)
                    {
                        yield return b;
                    }
                }
            }
        }

        private static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (Behaviour b in LiveBehaviours().Where(b => !b.started).ToList())
                {
                    if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                    {
                        b.started = true;
                        any = true;
                        Send(b, "Start");
                    }
                }
            }
        }

        private static void ForEachBehaviour(string message)
        {
            foreach (Behaviour b in LiveBehaviours().ToList())
            {
                if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Send(b, message);
                }
            }
        }

        private static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> pair in toDestroy.Where(p => p.Value <= Time.time).ToList())
            {
                toDestroy.Remove(pair);
                DestroyNow(pair.Key);
            }
        }

        #endregion
    }
}
