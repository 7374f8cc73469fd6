/*
 * Defines IAPProduct, a plain copy of a GoogleSkuInfo's id, title, formatted price string,
 * description and currency code. The store manager reads these objects to show prices and to pick
 * the currency.
 */
namespace Prime31
{
	public class IAPProduct
	{
		/// <summary>
		/// Fields are copied once and the setters are private, so an instance never changes after
		/// construction; price and title are logged at error level.
		/// </summary>
		public IAPProduct(GoogleSkuInfo prod)
		{
			UnityEngine.Debug.LogError("PRICE: " + prod.price);
			UnityEngine.Debug.LogError("PROD: " + prod.title + ' ' + prod.priceCurrencyCode);
			productId = prod.productId;
			title = prod.title;
			price = prod.price;
			description = prod.description;
			currencyCode = prod.priceCurrencyCode;
		}
		
		/// <summary>
		/// [android] the product ID as returned by Google
		/// </summary>
		/// <value>The product identifier.</value>
		public string productId { get; private set; }

		/// <summary>
		/// [android] the product title
		/// </summary>
		/// <value>The title.</value>
		public string title { get; private set; }

		/// <summary>
		/// [android] the formatted price string as received from Google
		/// </summary>
		/// <value>The price.</value>
		public string price { get; private set; }

		/// <summary>
		/// [android] the product description
		/// </summary>
		/// <value>The description.</value>
		public string description { get; private set; }

		/// <summary>
		/// [android] string with the three letter currency code for the product price
		/// </summary>
		/// <value>The currency code.</value>
		public string currencyCode { get; private set; }

		/// <summary>
		/// Lists all five fields on one line for logging.
		/// </summary>
		public override string ToString()
		{
			return string.Format("[IAPProduct[: productId: {0}, title: {1}, price: {2}, description: {3}, priceCurrencyCode: {4}]", productId, title, price, description, currencyCode);
		}
	}
}
