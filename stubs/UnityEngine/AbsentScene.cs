// Stand-in for the scenes that can't be had here: fills a component's serialized references as a loaded scene would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class AbsentScene
    {
        const int MaxDepth = 40;
        static readonly List<Type> s_Path = new List<Type>();

        sealed class Place
        {
            public Place Outer;
            public string Name;
            public Transform Made;

            public Transform Get()
            {
                if (Made == null)
                {
                    Transform parent = Outer.Get();
                    Made = parent.Find(Name, false);
                    if (Made == null)
                        Made = EngineCore.NewChild(Name, parent, true).transform;
                }
                return Made;
            }
        }

        /// <summary>
        /// Unity's AddComponent leaves a new component's unassigned object references null. Here, a
        /// null GameObject or component field gets a new child object named after the field, and a
        /// null ScriptableObject field gets an existing asset of its type or a new instance.
        /// </summary>
        internal static void Fill(Component c)
        {
            if (s_Path.Count >= MaxDepth)
                return;
            s_Path.Add(c.GetType());
            try
            {
                Place here = new Place();
                here.Made = c.transform;
                FillFields(c, here, false);
            }
            finally
            {
                s_Path.RemoveAt(s_Path.Count - 1);
            }
        }

        internal static bool IsHolder(Type t)
        {
            if (!t.IsClass || t.IsAbstract || !t.IsDefined(typeof(SerializableAttribute), false) || t.IsArray || typeof(Object).IsAssignableFrom(t)
                || typeof(Delegate).IsAssignableFrom(t) || typeof(IEnumerable).IsAssignableFrom(t) || t.ContainsGenericParameters)
                return false;
            string ns = t.Namespace ?? "";
            return ns != "System" && !ns.StartsWith("System.") && !ns.StartsWith("Microsoft.");
        }

        internal static object CreatePlain(Type t)
        {
            if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(t, true);
            return RuntimeHelpers.GetUninitializedObject(t);
        }

        // Window and modal objects start inactive, as in the scene; holders of windows and buttons that open them do not.
        static bool IsWindowName(string name)
        {
            string n = name.ToLowerInvariant();
            if (n.Contains("holder") || n.Contains("button"))
                return false;
            return n.Contains("window") || n.Contains("modal") || n.Contains("popup") || n.Contains("overlay");
        }

        static void FillFields(object owner, Place parent, bool inactive)
        {
            foreach (FieldInfo f in EngineCore.SerializedFields(owner.GetType()))
            {
                Type ft = f.FieldType;
                object v = f.GetValue(owner);
                if (ft == typeof(string))
                {
                    if (v == null)
                        f.SetValue(owner, "");
                    continue;
                }
                if (ft.IsArray)
                {
                    Type et = ft.GetElementType();
                    if (ft.GetArrayRank() != 1 || et.IsArray || et.IsInterface || typeof(Delegate).IsAssignableFrom(et))
                        continue;
                    if (v == null)
                    {
                        f.SetValue(owner, Array.CreateInstance(et, 0));
                        continue;
                    }
                    Array a = (Array)v;
                    for (int i = 0; i < a.Length; i++)
                    {
                        if (a.GetValue(i) == null)
                        {
                            object made = Make(et, f.Name + i, parent, inactive);
                            if (made != null)
                                a.SetValue(made, i);
                        }
                    }
                    continue;
                }
                if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                {
                    if (v == null)
                        f.SetValue(owner, Activator.CreateInstance(ft));
                    continue;
                }
                if (v != null)
                {
                    if (IsHolder(ft) && !s_Path.Contains(ft))
                        FillHolder(v, f.Name, parent);
                    continue;
                }
                if (f.IsDefined(typeof(HideInInspector), false))
                    continue;
                object value;
                try
                {
                    value = Make(ft, f.Name, parent, inactive);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                    continue;
                }
                if (value != null)
                    f.SetValue(owner, value);
            }
        }

        static object Make(Type t, string name, Place parent, bool inactive)
        {
            inactive = inactive && !name.ToLowerInvariant().Contains("holder");
            if (t == typeof(GameObject))
                return EngineCore.NewChild(name, parent.Get(), !inactive && !IsWindowName(name));
            if (typeof(Component).IsAssignableFrom(t))
            {
                if ((!EngineCore.IsCreatable(t) && t != typeof(Transform)) || s_Path.Contains(t) || s_Path.Count >= MaxDepth)
                    return null;
                GameObject go = EngineCore.NewChild(name, parent.Get(), !inactive && !IsWindowName(t.Name));
                return t == typeof(Transform) ? (object)go.transform : go.AddComponent(t);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(t))
            {
                if (t.IsAbstract)
                    return null;
                return Resources.AssetOfType(t) ?? ScriptableObject.CreateInstance(t);
            }
            if (IsHolder(t))
            {
                if (s_Path.Contains(t) || s_Path.Count >= MaxDepth)
                    return null;
                object h = CreatePlain(t);
                FillHolder(h, name, parent);
                return h;
            }
            return null;
        }

        static void FillHolder(object h, string name, Place parent)
        {
            Type t = h.GetType();
            bool inactive = IsWindowName(t.Name);
            s_Path.Add(t);
            try
            {
                Place container = new Place();
                container.Outer = parent;
                container.Name = name;
                FillFields(h, container, inactive);
            }
            finally
            {
                s_Path.RemoveAt(s_Path.Count - 1);
            }
        }
    }
}
