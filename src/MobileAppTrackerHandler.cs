// Install attribution tracking: no tracking service is reachable here, so nothing is sent.
public static class MobileAppTrackerHandler
{
	public static void TrackConsumeCoupon()
	{
	}

	public static void TrackCurrencyCode(string currencyCode)
	{
	}

	public static void TrackJoinAlliance(string alliance)
	{
	}

	public static void TrackOnboardingCompleted(string onboarding)
	{
	}

	public static void TrackPurchaseCompleted(string price, string productId, string productName, string currencyCode)
	{
	}

	public static void TrackTrainTroops(uint tier, uint type, uint amount)
	{
	}
}
