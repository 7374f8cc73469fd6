/*
 * A lazily created singleton MonoBehaviour that holds four serialized atlas references. Instance
 * returns the existing component or builds a new GameObject for it, Awake claims the slot for the
 * first instance, and OnDestroy frees it.
 */
using System;
using UnityEngine;

// The atlases the building and research screens draw their icons from.
public class TextureHandler : MonoBehaviour
{
	[Serializable]
	public class AtlasReference
	{
		public UIAtlas atlas;

		public UIAtlas Reference
		{
			get
			{
				return atlas;
			}
		}
	}

	private static TextureHandler instance;

	public AtlasReference gameAtlas;
	public AtlasReference researchAtlas;
	public AtlasReference ruralBuildingsAtlas;
	public AtlasReference urbanBuildingsAtlas;

	public static TextureHandler Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("TextureHandler").AddComponent<TextureHandler>();
			return instance;
		}
	}

	/// <summary>
	/// A second instance leaves the registered one in place, so Instance keeps returning the first.
	/// </summary>
	void Awake()
	{
		if (instance == null)
			instance = this;
	}

	/// <summary>
	/// Only the registered instance clears the slot, so destroying a duplicate doesn't drop the
	/// singleton.
	/// </summary>
	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
