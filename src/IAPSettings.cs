/*
 * Holds the in-app purchase settings as a ScriptableObject asset: the store the build is deployed
 * to and one purchase key per store. The static Instance loads the asset named by
 * iapSettingsAssetName from a Resources folder on first use and caches it. If no such asset
 * exists, Instance creates an in-memory object whose fields keep their defaults, so callers never
 * get null. IAPActiveKey returns the key that belongs to the deploy store.
 */
using UnityEngine;

public class IAPSettings : ScriptableObject {

    const string iapSettingsAssetName = "iapSettings";

    static IAPSettings instance;

    [SerializeField] IAPStoreManager.Stores deployStore = IAPStoreManager.Stores.GoogleIOS;
    [SerializeField] string iapKeyGoogle = string.Empty;
    [SerializeField] string iapKeyOneStore = string.Empty;
    [SerializeField] string iapKeyNaver = string.Empty;
    [SerializeField] string iapKeyGoogleKoreea = string.Empty;

    public static IAPSettings Instance
    {
        get
        {
            if (instance == null)
            {
                // Resources.Load returns null when no asset has this name, and the as-cast also
                // gives null if the asset has another type.
                instance = Resources.Load(iapSettingsAssetName) as IAPSettings;
                if (instance == null)
                {
                    instance = ScriptableObject.CreateInstance<IAPSettings>();
                }
            }

            return instance;
        }
    }

    public IAPStoreManager.Stores DeployStore
    {
        get
        {
            // Reads through Instance rather than this object's own field, so every IAPSettings
            // object reports the shared asset's store.
            return Instance.deployStore;
        }
    }

    public string IAPActiveKey
    {
        get
        {
            // OneStore, NAVER and GoogleKoreea each have their own key; every other store,
            // GoogleIOS included, falls through to the Google key.
            switch (Instance.deployStore)
            {
                case IAPStoreManager.Stores.OneStore:
                    return Instance.iapKeyOneStore;
                case IAPStoreManager.Stores.NAVER:
                    return Instance.iapKeyNaver;
                case IAPStoreManager.Stores.GoogleKoreea:
                    return Instance.iapKeyGoogleKoreea;
            }

            return Instance.iapKeyGoogle;
        }
    }
}
