using System.Collections.Generic;
using UnityEngine;

// Asset bundles are not shipped: a bundle counts as loaded once asked for, and its assets come from Resources.
public class BundleManager
{
	private static BundleManager instance;

	private HashSet<string> m_LoadedBundles = new HashSet<string>();

	public static BundleManager Instance
	{
		get
		{
			if (instance == null)
				instance = new BundleManager();
			return instance;
		}
	}

	public bool isReady
	{
		get
		{
			return true;
		}
	}

	public void LoadBundle(string bundleName)
	{
		m_LoadedBundles.Add(bundleName);
	}

	public bool IsBundleLoaded(string bundleName)
	{
		return m_LoadedBundles.Contains(bundleName);
	}

	public Object GetAssetFromBundle(string bundleName, string assetName)
	{
		if (!IsBundleLoaded(bundleName))
			return null;
		return Resources.Load(bundleName + "/" + assetName);
	}
}
