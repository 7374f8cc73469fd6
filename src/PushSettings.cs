/*
 * Push settings, loaded once from a Resources asset named pushSettings. If that asset is missing,
 * a blank instance is created, so every value is empty or false. The instance properties read
 * through the singleton rather than their own fields.
 */
using UnityEngine;

public class PushSettings : ScriptableObject {

    const string pushSettingsAssetName = "pushSettings";

    static PushSettings instance;

    [SerializeField] string batchApiKey = string.Empty;
    [SerializeField] string batchDevApiKey = string.Empty;
    [SerializeField] string gcmSenderID = string.Empty;
    [SerializeField] bool isActiveBatch;

    public static PushSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Resources.Load(pushSettingsAssetName) as PushSettings;
                if (instance == null)
                {
                    instance = ScriptableObject.CreateInstance<PushSettings>();
                }
            }

            return instance;
        }
    }

    public bool IsActiveBatch
    {
        get
        {
            return Instance.isActiveBatch;
        }
    }

    public string GCMSenderID
    {
        get
        {
            return Instance.gcmSenderID;
        }
    }

    public string BatchActiveKey
    {
        get
        {
            // Production builds use the live Batch key and all other builds use the development
            // key.
            return AoLEnvironment.Instance.IsProductionBuild ? Instance.batchApiKey : Instance.batchDevApiKey;
        }
    }
}
