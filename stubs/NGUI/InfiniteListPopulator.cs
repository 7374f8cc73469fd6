// Stand-in for the NGUI infinite-list add-on's InfiniteListPopulator (outside library that can't be had here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class InfiniteListPopulator : MonoBehaviour
{
	[NonSerialized] public List<Transform> itemsPool = new List<Transform>();
	protected Transform m_Table;

	// Makes one row a data item under the list's grid and fills it through the row's setter that takes the item.
	public void InitTableView(ArrayList data)
	{
		for (int i = 0; i < itemsPool.Count; ++i)
		{
			if (itemsPool[i] != null) NGUITools.Destroy(itemsPool[i].gameObject);
		}
		itemsPool.Clear();
		if (m_Table == null) m_Table = GetComponentInChildren<UIGrid>(true).transform;
		for (int i = 0; data != null && i < data.Count; ++i)
		{
			GameObject row = new GameObject("Item " + i);
			row.transform.parent = m_Table;
			InfiniteItemBehavior item = row.AddComponent<InfiniteItemBehavior>();
			item.listPopulator = this;
			item.panel = NGUITools.FindInParents<UIPanel>(gameObject);
			itemsPool.Add(row.transform);
			if (data[i] != null) Fill(row, data[i]);
		}
		m_Table.GetComponent<UIGrid>().Reposition();
	}

	private static void Fill(GameObject row, object data)
	{
		Type dataType = data.GetType();
		MethodInfo setter = null;
		Component target = null;
		// The row prefab is not shipped: the row gets the item script that takes this data, as it would have held.
		foreach (Type t in dataType.Assembly.GetTypes())
		{
			if (!t.IsSubclassOf(typeof(MonoBehaviour)) || t.IsAbstract) continue;
			setter = FindSetter(t, dataType);
			if (setter != null)
			{
				target = row.AddComponent(t);
				break;
			}
		}
		if (setter == null) return;
		ParameterInfo[] ps = setter.GetParameters();
		object[] args = new object[ps.Length];
		for (int i = 0; i < ps.Length - 1; ++i) args[i] = ReadMember(data, ps[i]);
		args[ps.Length - 1] = data;
		setter.Invoke(target, args);
	}

	// A setter takes the data item last, after values that can be read off it.
	private static MethodInfo FindSetter(Type type, Type dataType)
	{
		foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			ParameterInfo[] ps = m.GetParameters();
			Type last = ps.Length > 0 ? ps[ps.Length - 1].ParameterType : null;
			if (last == null || last == typeof(object) || !last.IsAssignableFrom(dataType)) continue;
			bool plain = true;
			for (int i = 0; i < ps.Length - 1; ++i)
			{
				Type t = ps[i].ParameterType;
				plain &= t.IsPrimitive || t.IsEnum || t == typeof(string);
			}
			if (plain) return m;
		}
		return null;
	}

	// A parameter reads the data member of its name, with or without its leading word (allianceName: Name).
	private static object ReadMember(object data, ParameterInfo p)
	{
		string name = p.Name;
		int cut = 0;
		while (cut < name.Length && char.IsLower(name[cut])) ++cut;
		object v = ReadNamed(data, name);
		if (v == null && cut < name.Length) v = ReadNamed(data, name.Substring(cut));
		Type t = p.ParameterType;
		if (v != null && !t.IsInstanceOfType(v))
		{
			if (t == typeof(string)) v = v.ToString();
			else if (v is IConvertible) v = Convert.ChangeType(v, t);
		}
		if (v == null && t.IsValueType) v = Activator.CreateInstance(t);
		return v;
	}

	private static object ReadNamed(object data, string name)
	{
		BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
		Type type = data.GetType();
		FieldInfo f = type.GetField(name, flags);
		if (f != null) return f.GetValue(data);
		PropertyInfo p = type.GetProperty(name, flags);
		if (p != null && p.CanRead && p.GetIndexParameters().Length == 0) return p.GetValue(data);
		return null;
	}
}
