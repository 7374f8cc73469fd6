using System.Collections.Generic;
using UnityEngine;

// Sits on a long list's grid and caches the grid's rows; hiding the rows outside the view only
// saves drawing, which does not happen here.
public class ContainerLoadOptimizer : MonoBehaviour
{
	private List<GameObject> m_CachedObjects = new List<GameObject>();

	public void GenerateCachedObjects()
	{
		m_CachedObjects.Clear();
		for (int i = 0; i < transform.childCount; i++)
		{
			m_CachedObjects.Add(transform.GetChild(i).gameObject);
		}
	}

	public void ClearExistingCachedObjects()
	{
		m_CachedObjects.Clear();
	}
}
