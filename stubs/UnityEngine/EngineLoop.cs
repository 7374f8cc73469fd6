// Stand-in for Unity's player loop: the host drives frames through EngineLoop (outside engine that can't be had here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static void Step(float deltaTime)
        {
            EngineCore.Step(deltaTime);
        }

        public static GameObject[] Roots
        {
            get { return EngineCore.s_Roots.ToArray(); }
        }

        public static string PlayerPrefsFolder
        {
            get { return PlayerPrefs.Folder; }
            set { PlayerPrefs.Folder = value; }
        }
    }

    internal static class EngineCore
    {
        internal sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Name;
            public float At;
            public float Repeat;
            public bool Dead;
        }

        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();
        static List<Component> s_Batch;
        static bool s_InEndOfFrame;
        static long s_WaitOrder;

        /// <summary>
        /// Unlike Unity's player loop, a step runs no FixedUpdate, physics, rendering or OnGUI. It
        /// runs only Start, Update, invokes, coroutines not waiting for the end of the frame,
        /// LateUpdate, end-of-frame coroutines and due destroys, in that order.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.unscaledTime += deltaTime;
            // realtimeSinceStartup advances by the deltaTime the host passes in, not by the wall
            // clock as in Unity.
            Time.realtimeSinceStartup += deltaTime;
            // deltaTime is the host's value times timeScale with no upper limit, whereas Unity
            // caps it at Time.maximumDeltaTime.
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_StartState == 2 && mb.m_EnableCalled && !mb.m_Destroyed)
                    Message(mb, "Update");
            }
            RunInvokes();
            RunCoroutines(false);
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_StartState == 2 && mb.m_EnableCalled && !mb.m_Destroyed)
                    Message(mb, "LateUpdate");
            }
            s_InEndOfFrame = true;
            try
            {
                RunCoroutines(true);
            }
            finally
            {
                s_InEndOfFrame = false;
            }
            // Due destroys run here, after end-of-frame coroutines. Unity carries out Destroy
            // after the Update loop and before rendering, which comes ahead of WaitForEndOfFrame
            // code.
            RunDestroyQueue();
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static void RunStarts()
        {
            for (int round = 0; s_StartQueue.Count > 0 && round < 100; round++)
            {
                MonoBehaviour[] list = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (MonoBehaviour mb in list)
                {
                    if (mb.m_Destroyed || mb.m_StartState != 1)
                        continue;
                    if (!mb.m_EnableCalled)
                    {
                        mb.m_StartState = 3;
                        continue;
                    }
                    mb.m_StartState = 2;
                    Message(mb, "Start");
                }
            }
        }

        // methods by reflection

        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            (Type, string, int) key = (type, name, paramCount);
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == paramCount)
                    {
                        found = m;
                        break;
                    }
                }
            }
            s_Methods[key] = found;
            return found;
        }

        static object Call(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        static object[] Args(MethodInfo m, object value)
        {
            if (m.GetParameters().Length == 0)
                return null;
            Type pt = m.GetParameters()[0].ParameterType;
            if (value == null && pt.IsValueType)
                value = Activator.CreateInstance(pt);
            return new object[] { value };
        }

        internal static object CallMethod(object target, string name, object value, bool logMissing)
        {
            Type type = target.GetType();
            MethodInfo m = value != null ? FindMethod(type, name, 1) ?? FindMethod(type, name, 0) : FindMethod(type, name, 0) ?? FindMethod(type, name, 1);
            if (m == null)
            {
                if (logMissing)
                    Debug.LogError("Trying to call method " + type.Name + "." + name + ", which couldn't be found.");
                return null;
            }
            return Call(m, target, Args(m, value));
        }

        static void Message(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m == null)
                return;
            IEnumerator routine = Call(m, mb, null) as IEnumerator;
            if (routine != null && name == "Start" && !mb.m_Destroyed)
                StartCoroutine(mb, routine, null);
        }

        internal static bool Send(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed)
                    continue;
                Type type = mb.GetType();
                MethodInfo m = value != null ? FindMethod(type, name, 1) ?? FindMethod(type, name, 0) : FindMethod(type, name, 0) ?? FindMethod(type, name, 1);
                if (m == null)
                    continue;
                received = true;
                IEnumerator routine = Call(m, mb, Args(m, value)) as IEnumerator;
                if (routine != null)
                    StartCoroutine(mb, routine, null);
            }
            return received;
        }

        // components and life cycle

        internal static bool IsCreatable(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
        }

        static Component Attach(GameObject go, Type t)
        {
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(t, true);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            c.m_GameObject = go;
            go.m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
                s_Behaviours.Add(mb);
            return c;
        }

        internal static Component AddComponent(GameObject go, Type t)
        {
            if (Object.IsNull(go))
                return null;
            if (t == typeof(Transform))
                return go.transform;
            if (!IsCreatable(t))
            {
                Debug.LogError("AddComponent: cannot add " + t.Name + " to " + go.name);
                return null;
            }
            Component c = Attach(go, t);
            if (c == null)
                return null;
            // Awake and OnEnable wait until the outermost AddComponent has filled every component
            // it led to, and then run in the order those components were added. Unity runs Awake
            // inside each AddComponent call on an active object, so here a component added during
            // a fill has not yet woken when its own AddComponent returns.
            List<Component> outer = s_Batch;
            List<Component> batch = outer ?? new List<Component>();
            batch.Add(c);
            s_Batch = batch;
            try
            {
                AbsentScene.Fill(c);
            }
            finally
            {
                s_Batch = outer;
            }
            if (outer == null)
            {
                foreach (Component x in batch)
                    Activate(x);
            }
            return c;
        }

        static void Activate(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.m_Destroyed || !mb.m_GameObject.m_ActiveInHierarchy)
                return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Message(mb, "Awake");
            }
            if (!mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject.m_ActiveInHierarchy && !mb.m_EnableCalled)
                Enable(mb);
        }

        static void Enable(MonoBehaviour mb)
        {
            mb.m_EnableCalled = true;
            Message(mb, "OnEnable");
            if (mb.m_StartState == 0 || mb.m_StartState == 3)
            {
                mb.m_StartState = 1;
                s_StartQueue.Add(mb);
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            mb.m_EnableCalled = false;
            Message(mb, "OnDisable");
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.m_Destroyed || !mb.m_Awoken || !mb.m_GameObject.m_ActiveInHierarchy)
                return;
            if (mb.m_Enabled && !mb.m_EnableCalled)
                Enable(mb);
            else if (!mb.m_Enabled && mb.m_EnableCalled)
                Disable(mb);
        }

        // As in Unity, the whole hierarchy changes state first; then its scripts wake or sleep, parents first.
        internal static void RefreshActive(GameObject go)
        {
            List<GameObject> changed = new List<GameObject>();
            MarkActive(go, changed);
            foreach (GameObject g in changed)
                Notify(g, g.m_ActiveInHierarchy);
        }

        static void MarkActive(GameObject go, List<GameObject> changed)
        {
            Transform p = go.m_Transform.m_Parent;
            bool now = go.m_ActiveSelf && !go.m_IsAsset && !go.m_Dying && !go.m_Destroyed && (p == null || p.m_GameObject.m_ActiveInHierarchy);
            if (now == go.m_ActiveInHierarchy)
                return;
            go.m_ActiveInHierarchy = now;
            changed.Add(go);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                MarkActive(child.m_GameObject, changed);
        }

        static void Notify(GameObject go, bool now)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (go.m_ActiveInHierarchy != now)
                    return;
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed)
                    continue;
                if (now)
                {
                    Activate(mb);
                }
                else
                {
                    if (mb.m_EnableCalled)
                        Disable(mb);
                    StopCoroutines(mb, x => true);
                }
            }
        }

        internal static void Reparent(Transform t, Transform parent)
        {
            GameObject go = t.m_GameObject;
            if (t.m_Parent != null)
                t.m_Parent.m_Children.Remove(t);
            else
                s_Roots.Remove(go);
            t.m_Parent = parent;
            if (parent != null)
                parent.m_Children.Add(t);
            else if (!go.m_IsAsset)
                s_Roots.Add(go);
        }

        // Objects made in the absent scene's stead (and their clones) give the children they are asked for by name.
        internal static GameObject NewChild(string name, Transform parent, bool active)
        {
            GameObject go = new GameObject(name);
            go.m_Placeholder = true;
            Reparent(go.m_Transform, parent);
            go.m_ActiveSelf = active;
            RefreshActive(go);
            return go;
        }

        // destroy

        internal static void QueueDestroy(Object obj, float t)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void RunDestroyQueue()
        {
            List<KeyValuePair<Object, float>> due = s_DestroyQueue.FindAll(e => e.Value <= Time.time);
            s_DestroyQueue.RemoveAll(e => e.Value <= Time.time);
            foreach (KeyValuePair<Object, float> e in due)
            {
                if (!Object.IsNull(e.Key))
                    DestroyNow(e.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                if (go.m_Dying)
                    return;
                go.m_Dying = true;
                RefreshActive(go);
                DestroyTree(go);
                Transform t = go.m_Transform;
                if (t.m_Parent != null)
                    t.m_Parent.m_Children.Remove(t);
                else
                    s_Roots.Remove(go);
            }
            else if (comp is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (comp != null)
            {
                DestroyComponent(comp);
                comp.m_GameObject.m_Components.Remove(comp);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !mb.m_Destroyed)
            {
                if (mb.m_EnableCalled)
                    Disable(mb);
                if (mb.m_Awoken)
                    Message(mb, "OnDestroy");
                StopCoroutines(mb, x => true);
                CancelInvoke(mb, null);
            }
            c.m_Destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            go.m_Dying = true;
            foreach (Component c in go.m_Components.ToArray())
                DestroyComponent(c);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                DestroyTree(child.m_GameObject);
            go.m_Destroyed = true;
        }

        // coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null)
                return null;
            if (mb.m_Destroyed || !mb.m_GameObject.m_ActiveInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_Owner = mb;
            co.m_Root = routine;
            co.m_MethodName = methodName;
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    return;
                }
                if (co.m_Done)
                    return;
                if (!more)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0)
                    {
                        Finish(co);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null)
                {
                    co.m_Stack.Push(nested);
                    continue;
                }
                Coroutine other = y as Coroutine;
                if (other != null && other.m_Done)
                    continue;
                co.m_Wait = y;
                WaitForSeconds ws = y as WaitForSeconds;
                if (ws != null)
                    co.m_WaitUntilTime = Time.time + ws.m_Seconds;
                co.m_ReadyFrame = y is WaitForEndOfFrame && !s_InEndOfFrame ? Time.frameCount : Time.frameCount + 1;
                co.m_WaitOrder = ++s_WaitOrder;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            foreach (Coroutine waiter in s_Coroutines.ToArray())
            {
                if (waiter.m_Wait == (object)co && !waiter.m_Done)
                    Advance(waiter);
            }
        }

        // As in Unity, waiting coroutines resume in the order they yielded, not in the order they were started.
        static void RunCoroutines(bool endOfFrame)
        {
            Coroutine[] waiting = s_Coroutines.ToArray();
            Array.Sort(waiting, (a, b) => a.m_WaitOrder.CompareTo(b.m_WaitOrder));
            foreach (Coroutine co in waiting)
            {
                if (co.m_Done || Time.frameCount < co.m_ReadyFrame)
                    continue;
                object w = co.m_Wait;
                if ((w is WaitForEndOfFrame) != endOfFrame)
                    continue;
                WaitForSeconds ws = w as WaitForSeconds;
                if (ws != null && Time.time < co.m_WaitUntilTime)
                    continue;
                Coroutine other = w as Coroutine;
                if (other != null && !other.m_Done)
                    continue;
                Advance(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (co.m_Owner == (object)mb && !co.m_Done && match(co))
                    co.m_Done = true;
            }
        }

        // invokes

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
        {
            InvokeEntry e = new InvokeEntry();
            e.Owner = mb;
            e.Name = name;
            e.At = Time.time + time;
            e.Repeat = repeat;
            s_Invokes.Add(e);
        }

        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (e.Owner == (object)mb && (name == null || e.Name == name))
                    e.Dead = true;
            }
        }

        internal static bool IsInvoking(MonoBehaviour mb, string name)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (!e.Dead && e.Owner == (object)mb && (name == null || e.Name == name))
                    return true;
            }
            return false;
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Dead || Time.time < e.At)
                    continue;
                if (e.Owner.m_Destroyed)
                {
                    e.Dead = true;
                    continue;
                }
                if (e.Repeat > 0f)
                    e.At += e.Repeat;
                else
                    e.Dead = true;
                CallMethod(e.Owner, e.Name, null, true);
            }
            s_Invokes.RemoveAll(e => e.Dead);
        }

        // serialized fields

        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> list;
            if (s_Fields.TryGetValue(type, out list))
                return list;
            list = new List<FieldInfo>();
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                chain.Insert(0, t);
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                        continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                        continue;
                    list.Add(f);
                }
            }
            s_Fields[type] = list;
            return list;
        }

        // instantiate

        internal static Object Instantiate(Object original, Transform parent)
        {
            if (Object.IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && comp == null)
            {
                Object copy = (Object)AbsentScene.CreatePlain(original.GetType());
                CopySerialized(original, copy, new Dictionary<Object, Object>(), 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject)
                {
                    CallMethod(copy, "Awake", null, false);
                    CallMethod(copy, "OnEnable", null, false);
                }
                return copy;
            }
            GameObject src = go ?? comp.m_GameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            List<GameObject> made = new List<GameObject>();
            GameObject clone = CloneTree(src, map, pairs, made);
            clone.name = src.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> p in pairs)
            {
                CopySerialized(p.Key, p.Value, map, 0);
                Behaviour b = p.Key as Behaviour;
                if (b != null)
                    ((Behaviour)p.Value).m_Enabled = b.m_Enabled;
            }
            foreach (GameObject g in made)
                g.m_IsAsset = false;
            Reparent(clone.m_Transform, parent);
            if (parent == null)
            {
                clone.m_Transform.localPosition = src.m_Transform.position;
                clone.m_Transform.localRotation = src.m_Transform.rotation;
            }
            RefreshActive(clone);
            return go != null ? clone : map[comp];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs, List<GameObject> made)
        {
            GameObject go = new GameObject(src.name, true);
            made.Add(go);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.m_Placeholder = src.m_Placeholder;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            Transform st = src.m_Transform;
            map[st] = go.m_Transform;
            go.m_Transform.localPosition = st.localPosition;
            go.m_Transform.localRotation = st.localRotation;
            go.m_Transform.localScale = st.localScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                    continue;
                Component d = Attach(go, c.GetType());
                if (d == null)
                    continue;
                map[c] = d;
                pairs.Add(new KeyValuePair<Component, Component>(c, d));
            }
            foreach (Transform child in st.m_Children)
            {
                GameObject cc = CloneTree(child.m_GameObject, map, pairs, made);
                cc.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cc.m_Transform);
            }
            return go;
        }

        internal static void CopySerialized(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                bool ok;
                object v = CloneValue(f.GetValue(src), map, depth, out ok);
                if (ok)
                    f.SetValue(dst, v);
            }
        }

        static object CloneValue(object v, Dictionary<Object, Object> map, int depth, out bool ok)
        {
            ok = true;
            // A null value stays null in the copy, whereas Unity's serializer does not keep null
            // in a field of a plain serializable class and gives that field of a clone a new
            // instance.
            if (v == null)
                return null;
            Object o = v as Object;
            if (o != null)
            {
                Object m;
                return map.TryGetValue(o, out m) ? m : o;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType)
                return v;
            if (depth > 10 || v is Delegate)
            {
                ok = false;
                return null;
            }
            Array a = v as Array;
            if (a != null)
            {
                if (a.Rank != 1)
                {
                    ok = false;
                    return null;
                }
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    bool eok;
                    na.SetValue(CloneValue(a.GetValue(i), map, depth + 1, out eok), i);
                }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v)
                {
                    bool eok;
                    nl.Add(CloneValue(e, map, depth + 1, out eok));
                }
                return nl;
            }
            if (AbsentScene.IsHolder(t))
            {
                object n = AbsentScene.CreatePlain(t);
                CopySerialized(v, n, map, depth + 1);
                return n;
            }
            ok = false;
            return null;
        }

        // find

        static GameObject FindByName(GameObject go, string name, bool includeInactive)
        {
            if (!includeInactive && !go.m_ActiveInHierarchy)
                return null;
            if (go.name == name)
                return go;
            foreach (Transform c in go.m_Transform.m_Children)
            {
                GameObject r = FindByName(c.m_GameObject, name, includeInactive);
                if (r != null)
                    return r;
            }
            return null;
        }

        static GameObject WalkPath(GameObject go, string[] parts, bool includeInactive)
        {
            if (go.name != parts[0] || (!includeInactive && !go.m_ActiveInHierarchy))
                return null;
            Transform t = go.m_Transform;
            for (int i = 1; i < parts.Length && t != null; i++)
            {
                t = t.Find(parts[i], false);
                if (t != null && !includeInactive && !t.m_GameObject.m_ActiveInHierarchy)
                    t = null;
            }
            return t != null ? t.m_GameObject : null;
        }

        static GameObject FindPath(GameObject go, string[] parts, bool includeInactive)
        {
            if (!includeInactive && !go.m_ActiveInHierarchy)
                return null;
            GameObject r = WalkPath(go, parts, includeInactive);
            if (r != null)
                return r;
            foreach (Transform c in go.m_Transform.m_Children)
            {
                r = FindPath(c.m_GameObject, parts, includeInactive);
                if (r != null)
                    return r;
            }
            return null;
        }

        static GameObject Lookup(string name, bool includeInactive)
        {
            bool absolute = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject root in s_Roots)
            {
                GameObject r = absolute ? WalkPath(root, parts, includeInactive)
                    : parts.Length == 1 ? FindByName(root, name, includeInactive) : FindPath(root, parts, includeInactive);
                if (r != null)
                    return r;
            }
            return null;
        }

        internal static GameObject FindGameObject(string name)
        {
            GameObject found = Lookup(name, false);
            if (found != null || Lookup(name, true) != null)
                return found;
            // Unlike Unity's GameObject.Find, which gives null when no object has the name, a name
            // that matches nothing, active or inactive, is made to exist here. The first part is
            // searched among active objects or becomes a new placeholder, and each further part is
            // looked up by name or added as a child. If only an inactive object matches, null
            // comes back, as in Unity.
            string[] parts = name.Trim('/').Split('/');
            GameObject cur = null;
            foreach (GameObject root in s_Roots)
            {
                cur = name.StartsWith("/") ? (root.name == parts[0] && root.m_ActiveInHierarchy ? root : null) : FindByName(root, parts[0], false);
                if (cur != null)
                    break;
            }
            if (cur == null)
            {
                cur = new GameObject(parts[0]);
                cur.m_Placeholder = true;
            }
            for (int i = 1; i < parts.Length; i++)
            {
                Transform t = cur.m_Transform.Find(parts[i], false);
                cur = t != null ? t.m_GameObject : NewChild(parts[i], cur.m_Transform, true);
            }
            return cur;
        }
    }
}
