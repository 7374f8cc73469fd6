/// <summary>
/// Fixed strings for a native purchase bridge: the dispatch key, its init and requestConsume method
/// names, and its parameter keys.
/// </summary>
public static class NIAPConstant
{
	public const string invokeMethod = "invokeMethod";

	public static class InvokeMethod
	{
		public const string init = "init";
		public const string requestConsume = "requestConsume";
	}

	public static class Param
	{
		public const string publicKey = "publicKey";
		public const string purchaseAsJsonText = "purchaseAsJsonText";
		public const string signature = "signature";
	}
}
