/// <summary>
/// Subclass that adds a download path, a settable fake timer duration and its own title fields,
/// which hide the base SpecialTitle when accessed through this type.
/// </summary>
public class IAPStoreProductAssetBundle : IAPStoreProduct
{
	private string m_DownloadPath;

	private string m_SpecialTitle;

	private string m_SpecialDescriptionTitle;

	public string DownloadPath
	{
		get
		{
			return m_DownloadPath;
		}
	}

	public string SpecialTitle
	{
		get
		{
			return m_SpecialTitle;
		}
	}

	public string SpecialTitleDescription
	{
		get
		{
			return m_SpecialDescriptionTitle;
		}
	}

	public int FakeTimerDuration { get; set; }
}
