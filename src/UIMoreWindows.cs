/*
 * Holds inspector references to the extra More windows, grouped in a serializable class.
 */
using System;
using UnityEngine;

public class UIMoreWindows : MonoBehaviour
{
	[Serializable]
	public class Windows
	{
		public GameObject connectivity;
	}

	public Windows windows;
}
