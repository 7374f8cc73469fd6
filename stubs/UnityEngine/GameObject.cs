// Stand-in for Unity's GameObject (outside engine that can't be had here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_ActiveInHierarchy;
        internal bool m_IsAsset;
        internal bool m_Dying;
        internal bool m_Placeholder;
        string m_Tag = "Untagged";

        /// <summary>
        /// Any int is accepted here, unlike Unity, whose layer setter rejects values outside 0 to
        /// 31.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool isAsset)
        {
            base.SetName(name);
            m_IsAsset = isAsset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            m_ActiveInHierarchy = !isAsset;
            if (!isAsset)
                EngineCore.s_Roots.Add(this);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is stored in this stub; Unity throws for a tag not defined in the
            // project.
            set { m_Tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return m_Tag == tag;
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return m_ActiveInHierarchy; }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed)
                return;
            m_ActiveSelf = value;
            EngineCore.RefreshActive(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return EngineCore.AddComponent(this, componentType);
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    return c;
            }
            return null;
        }

        internal Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            // Unlike Unity, which returns null when no component matches, this stub adds one when
            // the type is creatable and the object is neither destroyed nor being destroyed.
            if (c == null && EngineCore.IsCreatable(type) && !m_Destroyed && !m_Dying)
                c = AddComponent(type);
            return c;
        }

        public T GetComponent<T>()
        {
            object c = GetComponent(typeof(T));
            return c == null ? default(T) : (T)c;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T)
                    list.Add((T)(object)c);
            }
            return list.ToArray();
        }

        internal Component FindInChildren(Type type, bool includeInactive)
        {
            if (includeInactive || m_ActiveInHierarchy)
            {
                Component c = FindComponent(type);
                if (c != null)
                    return c;
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                Component c = child.m_GameObject.FindInChildren(type, includeInactive);
                if (c != null)
                    return c;
            }
            return null;
        }

        internal void CollectInChildren<T>(Type type, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !m_ActiveInHierarchy)
                return;
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    list.Add((T)(object)c);
            }
            foreach (Transform child in m_Transform.m_Children)
                child.m_GameObject.CollectInChildren(type, includeInactive, list);
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            Component c = FindInChildren(typeof(T), includeInactive);
            // When no match exists anywhere below, even among inactive objects, this stub creates
            // a child object holding a new component of the type; Unity returns null instead.
            if (c == null && FindInChildren(typeof(T), true) == null && EngineCore.IsCreatable(typeof(T)) && !m_Destroyed && !m_Dying)
            {
                GameObject child = EngineCore.NewChild(typeof(T).Name, m_Transform, true);
                c = child.AddComponent(typeof(T));
            }
            return c == null ? default(T) : (T)(object)c;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(typeof(T), includeInactive, list);
            return list.ToArray();
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = EngineCore.Send(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName)
        {
            if (!Broadcast(methodName, null))
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        bool Broadcast(string methodName, object parameter)
        {
            if (!m_ActiveInHierarchy)
                return false;
            bool received = EngineCore.Send(this, methodName, parameter);
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                if (child.m_GameObject.Broadcast(methodName, parameter))
                    received = true;
            }
            return received;
        }

        public static GameObject Find(string name)
        {
            return EngineCore.FindGameObject(name);
        }
    }
}
