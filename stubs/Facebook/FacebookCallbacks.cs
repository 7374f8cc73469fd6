// Stand-in for the Facebook SDK for Unity's callback object: answers reach the game on the next frame, as from the native side (outside library that can't be had here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    internal class FacebookCallbacks : MonoBehaviour
    {
        private static FacebookCallbacks m_Instance;
        private static readonly Queue<Action> m_Pending = new Queue<Action>();

        public static void Post(Action action)
        {
            m_Pending.Enqueue(action);
            if (m_Instance == null)
            {
                GameObject go = new GameObject("UnityFacebookSDKPlugin");
                DontDestroyOnLoad(go);
                m_Instance = go.AddComponent<FacebookCallbacks>();
            }
        }

        void Update()
        {
            int count = m_Pending.Count;
            while (count-- > 0 && m_Pending.Count > 0)
            {
                m_Pending.Dequeue()();
            }
        }
    }
}
