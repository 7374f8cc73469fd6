/*
 * Holds the Flurry analytics settings as a Unity ScriptableObject singleton. It keeps a dev and a
 * prod key for each platform and key set, the selected FlurrySetup and an on/off switch. Instance
 * loads the asset named by aolSettingsAssetName from Resources once, and creates a fresh in-memory
 * instance with the field defaults when that fails. Every property reads and writes through
 * Instance, so values reach the singleton whichever object they are called on. FlurryActiveKey
 * combines the selected setup with AoLEnvironment's production flag to return one key.
 */
using UnityEngine;

public class AnalyticsSettings : ScriptableObject {

    /// <summary>
    /// Name passed to Resources.Load in Instance; it must match the asset's file name, without
    /// extension, inside a Resources folder.
    /// </summary>
    const string aolSettingsAssetName = "analyticsSettings";
    const string aolSettingsPath = "AoL/Resources";
    const string aolSettingsAssetExtension = ".asset";
    public string AndroidManifestPath = "Assets/Plugins/Android/AndroidManifest.xml";

    /// <summary>
    /// Cached singleton; stays null until Instance is first read, and is reused by every property
    /// after that.
    /// </summary>
    static AnalyticsSettings instance;

    /// <summary>
    /// These initial values only apply to instances built by CreateInstance or newly created
    /// assets; a loaded asset supplies its own serialized values.
    /// </summary>
    [SerializeField] string flurry_dev_android_aol = "YOUR_FLURRY_ANDROID_DEV_KEY";
    [SerializeField] string flurry_prod_android_aol = "YOUR_FLURRY_ANDROID_PROD_KEY";
    [SerializeField] string flurry_dev_android_korea = "YOUR_FLURRY_ANDROID_DEV_KEY";
    [SerializeField] string flurry_prod_android_KoNaver = "YOUR_FLURRY_ANDROID_NAVER_PROD_KEY";
    [SerializeField] string flurry_dev_iOS_aol = "YOUR_FLURRY_IOS_DEV_KEY";
    [SerializeField] string flurry_prod_iOS_aol = "YOUR_FLURRY_IOS_PROD_KEY";
    [SerializeField] string flurry_dev_iOS_korea = "YOUR_FLURRY_IOS_DEV_KEY";
    [SerializeField] string flurry_prod_iOS_korea = "-";
    [SerializeField] string flurry_prod_android_KoGoogle = "YOUR_FLURRY_ANDROID_GOOGLE_PROD_KEY";
    /// <summary>
    /// Chooses the key set in FlurryActiveKey; with no serialized value it holds the enum's first
    /// member, Aol.
    /// </summary>
    [SerializeField] FlurrySetup activeFlurrySetup;

    [SerializeField] bool isActiveFlurry = true;
    
    /// <summary>
    /// Key sets FlurryActiveKey can choose from; both WeldaRel members fall back to
    /// flurry_dev_android_korea in non-production builds.
    /// </summary>
    public enum FlurrySetup
    {
        Aol,
        WeldaRelNaver,
        WeldaRelGoogle
    }

    public static AnalyticsSettings Instance
    {
        get
        {
            if (instance == null)
            {
                // Yields null when no asset with that name exists in a Resources folder, or when
                // the loaded object is not an AnalyticsSettings, because of the as cast.
                instance = Resources.Load(aolSettingsAssetName) as AnalyticsSettings;
                if (instance == null)
                {
                    // The fallback exists only in memory, so values set on it are not written to
                    // any asset.
                    instance = ScriptableObject.CreateInstance<AnalyticsSettings>();
                }
            }

            return instance;
        }
    }

    public bool IsActiveFlurry
    {
        get
        {
            return Instance.isActiveFlurry;
        }
        set
        {
            // Setters call DirtyEditor only when the value really changes; every property below
            // follows the same pattern.
            if (Instance.isActiveFlurry != value)
            {
                Instance.isActiveFlurry = value;
                DirtyEditor();
            }
        }
    }
    public string Flurry_dev_android_aol
    {
        get
        {
            return Instance.flurry_dev_android_aol;
        }
        set
        {
            if (Instance.flurry_dev_android_aol != value)
            {
                Instance.flurry_dev_android_aol = value;
                DirtyEditor();
            }
        }
    }

    public string Flurry_prod_android_aol
    {
        get
        {
            return Instance.flurry_prod_android_aol;
        }
        set
        {
            if (Instance.flurry_prod_android_aol != value)
            {
                Instance.flurry_prod_android_aol = value;
                DirtyEditor();
            }
        }
    }

    public string Flurry_dev_android_korea
    {
        get
        {
            return Instance.flurry_dev_android_korea;
        }
        set
        {
            if (Instance.flurry_dev_android_korea != value)
            {
                Instance.flurry_dev_android_korea = value;
                DirtyEditor();
            }
        }
    }

    public string Flurry_prod_android_KoNaver
    {
        get
        {
            return Instance.flurry_prod_android_KoNaver;
        }
        set
        {
            if (Instance.flurry_prod_android_KoNaver != value)
            {
                Instance.flurry_prod_android_KoNaver = value;
                DirtyEditor();
            }
        }
    }

    public string Flurry_dev_iOS_aol
    {
        get
        {
            return Instance.flurry_dev_iOS_aol;
        }
        set
        {
            if (Instance.flurry_dev_iOS_aol != value)
            {
                Instance.flurry_dev_iOS_aol = value;
                DirtyEditor();
            }
        }
    }

    public string Flurry_prod_iOS_aol
    {
        get
        {
            return Instance.flurry_prod_iOS_aol;
        }
        set
        {
            if (Instance.flurry_prod_iOS_aol != value)
            {
                Instance.flurry_prod_iOS_aol = value;
                DirtyEditor();
            }
        }
    }

    public string Flurry_dev_iOS_korea
    {
        get
        {
            return Instance.flurry_dev_iOS_korea;
        }
        set
        {
            if (Instance.flurry_dev_iOS_korea != value)
            {
                Instance.flurry_dev_iOS_korea = value;
                DirtyEditor();
            }
        }
    }

    public string Flurry_prod_iOS_korea
    {
        get
        {
            return Instance.flurry_prod_iOS_korea;
        }
        set
        {
            if (Instance.flurry_prod_iOS_korea != value)
            {
                Instance.flurry_prod_iOS_korea = value;
                DirtyEditor();
            }
        }
    }

    public string Flurry_prod_android_KoGoogle
    {
        get
        {
            return Instance.flurry_prod_android_KoGoogle;
        }
        set
        {
            if (Instance.flurry_prod_android_KoGoogle != value)
            {
                Instance.flurry_prod_android_KoGoogle = value;
                DirtyEditor();
            }
        }
    }

    public FlurrySetup ActiveFlurrySetup
    {
        get
        {
            return Instance.activeFlurrySetup;
        }
        set
        {
            if (Instance.activeFlurrySetup != value)
            {
                Instance.activeFlurrySetup = value;
                DirtyEditor();
            }
        }
    }
    /// <summary>
    /// Returns one key: the setup selects the key set and AoLEnvironment.Instance.IsProductionBuild
    /// selects prod or dev. Only the Android fields are read. Example: WeldaRelGoogle in a
    /// non-production build returns Flurry_dev_android_korea, and in a production build
    /// Flurry_prod_android_KoGoogle.
    /// </summary>
    public string FlurryActiveKey
    {
        get
        {
            switch (activeFlurrySetup)
            {
                case AnalyticsSettings.FlurrySetup.Aol:
                    return (AoLEnvironment.Instance.IsProductionBuild) ? Instance.Flurry_prod_android_aol : Instance.Flurry_dev_android_aol;
                case AnalyticsSettings.FlurrySetup.WeldaRelNaver:
                    return (AoLEnvironment.Instance.IsProductionBuild) ? Instance.Flurry_prod_android_KoNaver : Instance.Flurry_dev_android_korea;
                case AnalyticsSettings.FlurrySetup.WeldaRelGoogle:
                    return (AoLEnvironment.Instance.IsProductionBuild) ? Instance.Flurry_prod_android_KoGoogle : Instance.Flurry_dev_android_korea;
            }

            // Reached only for values outside the three enum members, such as an int cast to
            // FlurrySetup; it falls back to the Aol pair.
            return (AoLEnvironment.Instance.IsProductionBuild) ? Instance.Flurry_prod_android_aol : Instance.Flurry_dev_android_aol;

        }
    }

    private static void DirtyEditor()
    {

    }

}
