// Stand-in for the Unity engine's player loop, and the host hook that plays its part here: the
// scene list (name, build index, a builder that creates the scene's objects), scene loading with
// deferred Awake, Unity's messages found by name, coroutines, Invoke, destroying at the end of the
// frame, key presses and UI input, and a log of scene loads and visible text changes (the renderer's
// stand-in).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public sealed class SceneDef
        {
            public string Name;
            public Action Build;
        }

        internal sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float at, repeat;
            public int frame;
        }

        /// <summary>Something of the engine's own that runs once a frame (audio, navigation, animation).</summary>
        internal interface ITicking
        {
            void Tick();
        }

        /// <summary>The build's scene list: a scene's build index is its place here.</summary>
        public static readonly List<SceneDef> Scenes = new List<SceneDef>();
        /// <summary>Script execution order: these types wake and update first, in this order.</summary>
        public static readonly List<Type> ExecutionOrder = new List<Type>();
        /// <summary>When set, each scene load and each change of a visible text is written here.</summary>
        public static TextWriter Log;
        /// <summary>Exceptions thrown by the scripts, which Unity logs and survives.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested { get; internal set; }
        /// <summary>Seconds of real time per frame.</summary>
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static int activeScene = -1;
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<ITicking> ticking = new List<ITicking>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<KeyCode> keyQueue = new List<KeyCode>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static MonoBehaviour[] ordered;
        static bool building;
        static int pendingScene = -1;
        static (AsyncOperation op, int index)? pendingAsync;
        static float fixedTime;

        public static void AddScene(string name, Action build) => Scenes.Add(new SceneDef { Name = name, Build = build });

        /// <summary>Clears the world: every object, coroutine, invoke, key and the clock.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToArray())
                DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            ticking.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingAwake.Clear();
            keyQueue.Clear();
            keysDown.Clear();
            Errors.Clear();
            ordered = null;
            pendingScene = -1;
            pendingAsync = null;
            activeScene = -1;
            fixedTime = 0;
            Physics.Reset();
            QuitRequested = false;
            Time.Reset();
        }

        /// <summary>Opens a scene now, as the player does with the first scene of the build.</summary>
        public static void LoadScene(int buildIndex) => LoadNow(buildIndex);

        /// <summary>A prefab: a template object outside every scene, for Instantiate.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, true) { isAsset = true };

        /// <summary>The app gains or loses focus: every script hears OnApplicationFocus.</summary>
        public static void ApplicationFocus(bool focus)
        {
            foreach (MonoBehaviour mb in Ordered())
                if (mb.enabledState && !mb.destroyed)
                    Send(mb, "OnApplicationFocus", focus);
        }

        /// <summary>Input.GetKeyDown sees this key during the next frame.</summary>
        public static void PressKey(KeyCode key) => keyQueue.Add(key);

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++)
                Frame();
        }

        public static void Frame()
        {
            Time.Advance();
            keysDown.Clear();
            keysDown.UnionWith(keyQueue);
            keyQueue.Clear();

            foreach (MonoBehaviour mb in Ordered())
                if (mb.enabledState && !mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }

            float fixedStep = Time.fixedDeltaTime;
            for (fixedTime += Time.deltaTime; fixedTime >= fixedStep; fixedTime -= fixedStep)
            {
                Message("FixedUpdate");
                Physics.Step();
            }

            Message("Update");
            foreach (ITicking t in ticking.ToArray())
                if (t is Behaviour b ? b.isActiveAndEnabled : ((Component)t).gameObject.activeInHierarchy)
                    t.Tick();
            RunInvokes();
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.waitUntil != null && c.waitUntil())
                {
                    c.waitUntil = null;
                    Step(c);
                }
            Message("LateUpdate");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.endOfFrame)
                {
                    c.endOfFrame = false;
                    Step(c);
                }

            foreach (var entry in destroyQueue.ToArray())
                if (entry.at <= Time.time)
                {
                    destroyQueue.Remove(entry);
                    DestroyNow(entry.obj);
                }
            // Loading takes nine frames here whatever the scene, unlike Unity, where it depends on
            // what the scene holds. While allowSceneActivation is false, the count goes on, so the
            // scene opens in the first frame after activation is allowed, and at the earliest on
            // the ninth frame.
            if (pendingAsync is var (op, index) && ++op.frames >= 9 && op.allowSceneActivation)
            {
                pendingAsync = null;
                pendingScene = index;
                op.isDone = true;
            }
            if (pendingScene >= 0)
            {
                int scene = pendingScene;
                pendingScene = -1;
                LoadNow(scene);
            }
        }

        static void Message(string name)
        {
            foreach (MonoBehaviour mb in Ordered())
                if (mb.enabledState && mb.started && !mb.destroyed)
                    Call(mb, name);
        }

        static MonoBehaviour[] Ordered()
        {
            if (ordered == null)
                ordered = behaviours.OrderBy(b => Priority(b.GetType())).ToArray();
            return ordered;
        }

        static int Priority(Type t)
        {
            int i = ExecutionOrder.FindIndex(o => o.IsAssignableFrom(t));
            return i < 0 ? int.MaxValue : i;
        }

        // ---- scenes ----

        internal static int SceneIndex(string name)
        {
            int i = Scenes.FindIndex(s => s.Name == name);
            if (i < 0)
                throw new ArgumentException($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
            return i;
        }

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= Scenes.Count)
                throw new ArgumentException($"Scene with build index {index} couldn't be loaded because it is not in the build settings");
            pendingScene = index;
            pendingAsync = null;
        }

        internal static AsyncOperation RequestLoadAsync(int index)
        {
            if (index < 0 || index >= Scenes.Count)
                throw new ArgumentException($"Scene with build index {index} couldn't be loaded because it is not in the build settings");
            var op = new AsyncOperation();
            // Only one background load is held. A later RequestLoadAsync or RequestLoad drops this
            // one, and its operation never becomes done, whereas Unity queues several background
            // loads in turn.
            pendingAsync = (op, index);
            return op;
        }

        static void LoadNow(int index)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray())
                DestroyNow(go);
            activeScene = index;
            Time.timeSinceLevelLoad = 0;
            Log?.WriteLine($"[scene] {Scenes[index].Name}");
            building = true;
            try
            {
                Scenes[index].Build();
            }
            finally
            {
                building = false;
            }
            MonoBehaviour[] pending = pendingAwake.OrderBy(b => Priority(b.GetType())).ToArray();
            pendingAwake.Clear();
            foreach (MonoBehaviour mb in pending)
                if (!mb.destroyed && mb.gameObject.activeInHierarchy)
                    Activate(mb);
            Guard(SceneManagement.SceneManager.Loaded);
        }

        // ---- object lifecycle ----

        internal static void Introduce(GameObject go)
        {
            var mbs = new List<MonoBehaviour>();
            foreach (Transform t in go.transform.Hierarchy())
            {
                objects.Add(t.gameObject);
                foreach (Component c in t.gameObject.components)
                    Register(c, mbs);
            }
            Wake(mbs);
        }

        internal static void Introduce(Component c)
        {
            if (c.gameObject.isAsset)
                return;
            var mbs = new List<MonoBehaviour>();
            Register(c, mbs);
            Wake(mbs);
        }

        static void Register(Component c, List<MonoBehaviour> mbs)
        {
            Physics.Add(c);
            if (c is ITicking t)
                ticking.Add(t);
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                mbs.Add(mb);
                ordered = null;
            }
        }

        static void Wake(List<MonoBehaviour> mbs)
        {
            if (building)
                pendingAwake.AddRange(mbs);
            else
                foreach (MonoBehaviour mb in mbs)
                    if (!mb.destroyed && mb.gameObject.activeInHierarchy)
                        Activate(mb);
        }

        internal static void MakeAsset(GameObject go)
        {
            foreach (Transform t in go.transform.Hierarchy())
            {
                t.gameObject.isAsset = true;
                objects.Remove(t.gameObject);
                foreach (Component c in t.gameObject.components)
                    Unregister(c);
            }
        }

        /// <summary>The engine stops running the component: no messages, frames or physics.</summary>
        static void Unregister(Component c)
        {
            Physics.Remove(c);
            if (c is ITicking tick)
                ticking.Remove(tick);
            if (c is MonoBehaviour mb)
            {
                behaviours.Remove(mb);
                pendingAwake.Remove(mb);
                ordered = null;
            }
        }

        static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.enabledState && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.enabledState = true;
                Call(mb, "OnEnable");
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.enabledState)
                return;
            mb.enabledState = false;
            Call(mb, "OnDisable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (building || go.isAsset)
                return;
            // A text that comes into view shows what it holds, as the renderer would draw it.
            if (nowActive)
                foreach (Graphic g in Reached(go.transform).OfType<Graphic>().ToArray())
                    if (!string.IsNullOrEmpty(g.shownText) && g.enabled)
                        TextChanged(g, g.shownText);
            if (!nowActive)
                foreach (Transform t in go.transform.Hierarchy())
                    foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>())
                        if (!(b is MonoBehaviour))
                            b.Disabled();
            foreach (MonoBehaviour mb in Reached(go.transform).ToArray())
            {
                if (nowActive)
                    Activate(mb);
                else
                {
                    Deactivate(mb);
                    StopCoroutines(c => c.owner == mb);
                    invokes.RemoveAll(i => i.owner == mb);
                }
            }
        }

        /// <summary>The scripts below t whose own objects are active: those that t's switch reaches.</summary>
        static IEnumerable<MonoBehaviour> Reached(Transform t)
        {
            foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
                yield return mb;
            foreach (Transform c in t.children.ToArray())
                if (c.gameObject.activeSelf)
                    foreach (MonoBehaviour mb in Reached(c))
                        yield return mb;
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (building || mb.gameObject.isAsset || !mb.awoken || !mb.gameObject.activeInHierarchy)
                return;
            if (mb.enabled)
                Activate(mb);
            else
                Deactivate(mb);
        }

        internal static void QueueDestroy(Object obj, float delay) => destroyQueue.Add((obj, Time.time + delay));

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray())
                    Retire(c);
                go.transform.Detach();
                objects.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                Retire(c);
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        static void Retire(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                Deactivate(mb);
                if (mb.awoken)
                    Call(mb, "OnDestroy");
                StopCoroutines(r => r.owner == mb);
                invokes.RemoveAll(i => i.owner == mb);
            }
            Unregister(c);
            c.destroyed = true;
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
        {
            if (methods.TryGetValue((type, name, withArgument), out MethodInfo found))
                return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1).ToList();
                found = candidates.FirstOrDefault(m => m.GetParameters().Length == (withArgument ? 1 : 0)) ?? candidates.FirstOrDefault();
            }
            methods[(type, name, withArgument)] = found;
            return found;
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, false);
            if (m != null && m.GetParameters().Length == 0)
                Invoke(mb, m, null);
        }

        /// <summary>SendMessage: true when the script has a method of that name.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, value != null);
            if (m == null)
                return false;
            Invoke(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            return true;
        }

        static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                if (m.Invoke(mb, args) is IEnumerator routine)
                    StartCoroutine(mb, routine, m.Name);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        /// <summary>Unity logs an exception thrown by a script and carries on with the frame.</summary>
        public static void Report(Exception e)
        {
            string line = e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Errors.Add(line);
            Console.Error.WriteLine(line);
        }

        internal static void TextChanged(Component c, string text)
        {
            if (Log != null && !building && !c.gameObject.isAsset && c.gameObject.activeInHierarchy)
                Log.WriteLine($"{c.transform.Path()}: {text?.Replace("\n", " | ")}");
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null)
                return null;
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{mb.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, root = routine, methodName = methodName };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.Where(c => which(c)).ToArray())
                Finish(c);
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                    Finish(c);
                    return;
                }
                if (c.done)
                    return;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                        Finish(c);
                    continue;
                }
                int frame = Time.frameCount;
                switch (top.Current)
                {
                    case WaitForSeconds w:
                        float at = Time.time + w.seconds;
                        c.waitUntil = () => Time.frameCount > frame && Time.time >= at;
                        return;
                    case WaitForEndOfFrame _:
                        c.endOfFrame = true;
                        return;
                    case Coroutine other:
                        c.waitUntil = () => other.done;
                        return;
                    case AsyncOperation op:
                        c.waitUntil = () => op.isDone;
                        return;
                    case IEnumerator nested:
                        c.stack.Push(nested);
                        continue;
                    default:
                        c.waitUntil = () => Time.frameCount > frame;
                        return;
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat) =>
            invokes.Add(new InvokeEntry { owner = mb, method = method, at = Time.time + time, repeat = repeat, frame = Time.frameCount });

        static void RunInvokes()
        {
            foreach (InvokeEntry i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || Time.time < i.at || Time.frameCount <= i.frame)
                    continue;
                if (i.repeat > 0)
                    i.at += i.repeat;
                else
                    invokes.Remove(i);
                Call(i.owner, i.method);
            }
        }

        // ---- the player's input ----

        /// <summary>The live, visible object with this name or path, or any one when includeInactive.</summary>
        public static GameObject Find(string nameOrPath, bool includeInactive = false) =>
            objects.FirstOrDefault(g => !g.destroyed && (includeInactive || g.activeInHierarchy) && g.Matches(nameOrPath));

        static T Target<T>(string nameOrPath) where T : Component
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy && g.Matches(nameOrPath) && g.components.OfType<T>().FirstOrDefault() is T c)
                    return c;
            return null;
        }

        /// <summary>Taps a button, as the event system does: only a visible, interactable one.</summary>
        public static bool Click(string nameOrPath)
        {
            // No raycast is made, so a button that lies under another element still takes the tap;
            // Unity's event system would send the tap to the topmost element.
            Button b = Target<Button>(nameOrPath);
            if (b == null || !b.IsInteractable())
                return false;
            Guard(() => b.onClick.Invoke());
            return true;
        }

        public static bool Toggle(string nameOrPath)
        {
            Toggle t = Target<Toggle>(nameOrPath);
            if (t == null || !t.IsInteractable())
                return false;
            Guard(() => t.isOn = !t.isOn);
            return true;
        }

        public static bool Slide(string nameOrPath, float value)
        {
            Slider s = Target<Slider>(nameOrPath);
            if (s == null || !s.IsInteractable())
                return false;
            Guard(() => s.value = value);
            return true;
        }

        /// <summary>A finger goes down on a touch control (anything that takes pointer-down events).</summary>
        public static bool Press(string nameOrPath) => Pointer<IPointerDownHandler>(nameOrPath, h => h.OnPointerDown(new PointerEventData(null)));

        public static bool Release(string nameOrPath) => Pointer<IPointerUpHandler>(nameOrPath, h => h.OnPointerUp(new PointerEventData(null)));

        static bool Pointer<T>(string nameOrPath, Action<T> send)
        {
            // As with Click, no raycast decides which element the finger reaches: the first live,
            // visible match that has a handler gets the event.
            GameObject g = objects.FirstOrDefault(o => !o.destroyed && o.activeInHierarchy && o.Matches(nameOrPath) && o.components.OfType<T>().Any());
            if (g == null)
                return false;
            foreach (T h in g.components.OfType<T>().ToArray())
                Guard(() => send(h));
            return true;
        }

        static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Report(e);
            }
        }
    }
}
