/// <summary>
/// Holds one text per store and returns the one for IAPSettings.Instance.DeployStore. OneStore,
/// NAVER and GoogleKoreea get their own texts; any other store value falls back to the Google text.
/// </summary>
public class OSSpecificString
{
	private string m_GoogleText;
	private string m_OneStoreText;
	private string m_IOSText;
	private string m_NaverText;
	private string m_GoogleKoreeaText;

	public OSSpecificString(string googleText, string oneStoreText, string iosText, string naverText, string googleKoreeaText)
	{
		m_GoogleText = googleText;
		m_OneStoreText = oneStoreText;
		m_IOSText = iosText;
		m_NaverText = naverText;
		m_GoogleKoreeaText = googleKoreeaText;
	}

	// The text for the store the build is deployed to (the build is an Android one).
	public string ActiveStoreText
	{
		get
		{
			switch (IAPSettings.Instance.DeployStore)
			{
				case IAPStoreManager.Stores.OneStore:
					return m_OneStoreText;
				case IAPStoreManager.Stores.NAVER:
					return m_NaverText;
				case IAPStoreManager.Stores.GoogleKoreea:
					return m_GoogleKoreeaText;
			}
			return m_GoogleText;
		}
	}
}
