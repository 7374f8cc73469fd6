// Stand-in for NGUI's UIAtlas (outside library that can't be had here).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < spriteList.Count; ++i)
		{
			if (spriteList[i].name == name) return spriteList[i];
		}
		// The atlas art is not shipped: an atlas with no sprite list holds every name.
		if (spriteList.Count == 0) return new UISpriteData { name = name };
		return null;
	}
}
