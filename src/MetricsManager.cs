using UnityEngine;

// Analytics: no analytics service is reachable here, so events are only written to the log.
public class MetricsManager
{
	public class Tracker
	{
		public void LogItem(string transactionId, string name, string sku, string category, long price, int quantity, string currencyCode)
		{
			Debug.Log("[Metrics] item " + transactionId + " | " + name + " | " + sku + " | " + category + " | " + price + " x" + quantity + " " + currencyCode);
		}
	}

	private static MetricsManager instance;

	public Tracker googleAnalytics = new Tracker();

	public static MetricsManager Instance
	{
		get
		{
			if (instance == null)
				instance = new MetricsManager();
			return instance;
		}
	}
}
