// Stand-in for Prime31's Android in-app billing class GoogleIAB (outside library that can't be had here).
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class GoogleIAB
    {
        internal static readonly List<GooglePurchase> m_Owned = new List<GooglePurchase>();
        private static bool m_IsBound;

        internal static void init(string publicKey)
        {
            m_IsBound = true;
        }

        public static void unbindService()
        {
            m_IsBound = false;
        }

        /// <summary>
        /// Consumes at once and only logs, whereas Prime31 reports the result through
        /// GoogleIABManager's consume events.
        /// </summary>
        public static void consumeProduct(string sku)
        {
            int index = m_Owned.FindIndex(p => p.productId == sku);
            if (index >= 0)
            {
                m_Owned.RemoveAt(index);
            }
            Debug.Log("GoogleIAB: consume " + sku + (index >= 0 ? "" : " (not owned)") + (m_IsBound ? "" : " (service unbound)"));
        }
    }
}
