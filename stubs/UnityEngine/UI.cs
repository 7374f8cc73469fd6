// Stand-in for Unity UI's Dropdown (outside engine that can't be had here).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        public class OptionData
        {
            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }

        [SerializeField]
        int m_Value;
        List<OptionData> m_Options = new List<OptionData>();
        DropdownEvent m_OnValueChanged = new DropdownEvent();

        public List<OptionData> options
        {
            get { return m_Options; }
            set { m_Options = value; }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public int value
        {
            get { return m_Value; }
            set
            {
                // With no options this stub forces the value to 0 and then fires onValueChanged if
                // that changed it. Unity's Dropdown leaves the value as it is while the list is
                // empty.
                int v = m_Options.Count == 0 ? 0 : Mathf.Clamp(value, 0, m_Options.Count - 1);
                if (v == m_Value)
                    return;
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }

        public void ClearOptions()
        {
            m_Options.Clear();
            m_Value = 0;
        }

        public void AddOptions(List<string> options)
        {
            foreach (string o in options)
                m_Options.Add(new OptionData(o));
        }
    }
}
