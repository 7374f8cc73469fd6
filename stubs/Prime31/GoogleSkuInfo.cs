// Stand-in for Prime31's GoogleSkuInfo (outside library that can't be had here).
namespace Prime31
{
    public class GoogleSkuInfo
    {
        /// <summary>
        /// Built from plain strings, whereas Prime31's GoogleSkuInfo takes a dictionary.
        /// </summary>
        internal GoogleSkuInfo(string productId, string title, string price, string description, string priceCurrencyCode)
        {
            this.productId = productId;
            this.title = title;
            this.price = price;
            this.description = description;
            this.priceCurrencyCode = priceCurrencyCode;
        }

        public string productId { get; private set; }

        public string title { get; private set; }

        public string price { get; private set; }

        public string description { get; private set; }

        public string priceCurrencyCode { get; private set; }
    }
}
