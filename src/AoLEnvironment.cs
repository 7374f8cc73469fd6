/*
 * Stores build environment settings in a ScriptableObject singleton. The singleton is loaded from
 * Resources under aolSettingsAssetName, or created empty in memory when that asset is missing.
 * Each property reads and writes the singleton's serialized field, and calls DirtyEditor only when
 * a setter changes the value. IsProductionBuild is what AnalyticsSettings.FlurryActiveKey reads to
 * choose between prod and dev keys.
 */
using UnityEngine;

public class AoLEnvironment : ScriptableObject {

    /// <summary>
    /// Differs from the name AnalyticsSettings loads, so the two singletons come from separate
    /// assets.
    /// </summary>
    const string aolSettingsAssetName = "aolSettings";
    const string aolSettingsPath = "AoL/Resources";
    const string aolSettingsAssetExtension = ".asset";

    public string AndroidManifestPath = "Assets/Plugins/Android/AndroidManifest.xml";

    /// <summary>
    /// Cached after the first Instance read; every property goes through it.
    /// </summary>
    static AoLEnvironment instance;

    [SerializeField] string editorServer;
    [SerializeField] string buildServer;

    [SerializeField] string aolVersionName;
    [SerializeField] string aolVersionCode;
    [SerializeField] int currentReleaseNumber;

    /// <summary>
    /// Only setting here with a non-default initial value, so an in-memory fallback instance
    /// reports sandbox.
    /// </summary>
    [SerializeField] string metricsType = "sandbox";

    /// <summary>
    /// False unless the asset sets it, so with the fallback instance AnalyticsSettings returns dev
    /// keys.
    /// </summary>
    [SerializeField] bool isProductionBuild;

    public static AoLEnvironment Instance
    {
        get
        {
            if (instance == null)
            {
                // The as cast gives null for an object of another type, which also leads to the
                // fallback below.
                instance = Resources.Load(aolSettingsAssetName) as AoLEnvironment;
                if (instance == null)
                {
                    instance = ScriptableObject.CreateInstance<AoLEnvironment>();
                }
            }

            return instance;
        }
    }

    public string EditorServer
    {
        get
        {
            return Instance.editorServer;
        }
        set
        {
            if (Instance.editorServer != value)
            {
                Instance.editorServer = value;
                DirtyEditor();
            }
        }
    }
    public string BuildServer
    {
        get
        {
            return Instance.buildServer;
        }
        set
        {
            if (Instance.buildServer != value)
            {
                Instance.buildServer = value;
                DirtyEditor();
            }
        }
    }
    public string AolVersionName
    {
        get
        {
            return Instance.aolVersionName;
        }
        set
        {
            if (Instance.aolVersionName != value)
            {
                Instance.aolVersionName = value;
                DirtyEditor();
            }
        }
    }
    public string AolVersionCode
    {
        get
        {
            return Instance.aolVersionCode;
        }
        set
        {
            if (Instance.aolVersionCode != value)
            {
                Instance.aolVersionCode = value;
                DirtyEditor();
            }
        }
    }
    public int CurrentReleaseNumber
    {
        get
        {
            return Instance.currentReleaseNumber;
        }
        set
        {
            if (Instance.currentReleaseNumber != value)
            {
                Instance.currentReleaseNumber = value;
                DirtyEditor();
            }
        }
    }
    public string MetricsType
    {
        get
        {
            return Instance.metricsType;
        }
        set
        {
            if (Instance.metricsType != value)
            {
                Instance.metricsType = value;
                DirtyEditor();
            }
        }
    }

    public bool IsProductionBuild
    {
        get
        {
            return Instance.isProductionBuild;
        }
        set
        {
            if (Instance.isProductionBuild != value)
            {
                Instance.isProductionBuild = value;
                DirtyEditor();
            }
        }
    }

    private static void DirtyEditor()
    {

    }

}
