// Stand-in for the Batch.com Unity SDK's BatchPlugin (outside library that can't be had here); there is no push service here, so no token is ever known.
using UnityEngine;

namespace Batch
{
    public class BatchPlugin : MonoBehaviour
    {
        private PushModule m_Push;
        private Config m_Config;

        public PushModule Push
        {
            get
            {
                if (m_Push == null)
                {
                    m_Push = new PushModule();
                }
                return m_Push;
            }
        }

        public void StartPlugin(Config config)
        {
            m_Config = config;
            Debug.Log("Batch: started" + (m_Config != null && !string.IsNullOrEmpty(m_Config.AndroidAPIKey) ? " with an API key" : " without an API key"));
        }
    }

    public class PushModule
    {
        public string GCMSenderID { get; set; }

        public string LastKnownPushToken { get; private set; }

        public void Setup()
        {
        }
    }

    public class Config
    {
        public string AndroidAPIKey { get; set; }
    }
}
