// Stand-in for Prime31's GooglePurchase (outside library that can't be had here).
using System.Collections.Generic;

namespace Prime31
{
    public class GooglePurchase
    {
        /// <summary>
        /// Reads only three keys, whereas Prime31's class also exposes orderId, purchaseToken,
        /// purchaseTime and more.
        /// </summary>
        public GooglePurchase(Dictionary<string, object> dict)
        {
            productId = Read(dict, "productId");
            originalJson = Read(dict, "originalJson");
            signature = Read(dict, "signature");
        }

        public string productId { get; private set; }

        public string originalJson { get; private set; }

        public string signature { get; private set; }

        private static string Read(Dictionary<string, object> dict, string key)
        {
            object value;
            return dict != null && dict.TryGetValue(key, out value) && value != null ? value.ToString() : null;
        }

        public override string ToString()
        {
            return "<GooglePurchase> productId: " + productId;
        }
    }
}
