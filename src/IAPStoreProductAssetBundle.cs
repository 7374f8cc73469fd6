using System;
using System.Collections.Generic;
using SimpleJson;

/// <summary>
/// Subclass that adds a download path, a settable fake timer duration and its own title fields,
/// which hide the base SpecialTitle when accessed through this type.
/// </summary>
public class IAPStoreProductAssetBundle : IAPStoreProduct
{
	private string m_DownloadPath;

	private string m_SpecialTitle;

	private string m_SpecialDescriptionTitle;

	public IAPStoreProductAssetBundle(PackType packType, string productBackendId, string productId, string packName, int goldAmount, int daysSubscription, List<StoreProductDisplay> productOffering, JSONArray productItems, string specialTitle, string specialDescriptionTitle, string downloadPath, DateTime startDate, DateTime endDate, bool isUniqueOffer, DateTime expireTime, int fakeTimerDuration, int position)
		: base(packType, productBackendId, productId, packName, goldAmount, daysSubscription, productOffering, productItems, isUniqueOffer, position, startDate, endDate, specialTitle, specialDescriptionTitle, expireTime)
	{
		m_SpecialTitle = specialTitle;
		m_SpecialDescriptionTitle = specialDescriptionTitle;
		m_DownloadPath = downloadPath;
		FakeTimerDuration = fakeTimerDuration;
	}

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
