/*
 * Holds one shop offer as built from server data: identifiers, price, pack name, display lines,
 * item list, gold and subscription days, and an optional time window. TimeLeft and StartsIn
 * compute countdowns from that window each time they are read. Setting IsAvailable broadcasts the
 * product id through a static event shared by every instance, so listeners hear about a status
 * change on any offer.
 */
using System;
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

public class IAPStoreProduct
{
	public enum PackType
	{
		None,
		Normal,
		Special,
		SpecialCustom,
		Subscription
	}

	private string m_ProductId = string.Empty;

	private string m_ProductBackEndId = string.Empty;

	private string m_Price = string.Empty;

	private string m_PackName = string.Empty;

	private List<StoreProductDisplay> m_ProductOffering;

	protected PackType m_PackType;

	private bool m_IsUniqueOffer;

	private DateTime m_StartDate;

	private DateTime m_EndDate;

	private bool m_HasTimer;

	private bool m_IsAvailable = true;

	public int TimeLeft
	{
		get
		{
			// Seconds until m_EndDate, clamped to 0..1e9 and truncated. An offer ending 90.7
			// seconds from now reads 90, and one already past reads 0. Without a timer the end
			// date keeps its default value, so this reads 0.
			return (int)Mathf.Clamp((float)(m_EndDate - DateTime.Now).TotalSeconds, 0f, 1E+09f);
		}
	}

	public int StartsIn
	{
		get
		{
			// The same clamp applies to the start, so a start date that has passed or was never
			// set yields 0.
			return (int)Mathf.Clamp((float)(m_StartDate - DateTime.Now).TotalSeconds, 0f, 1E+09f);
		}
	}

	public string ProductId
	{
		get
		{
			return m_ProductId;
		}
	}

	public string ProductBackEndId
	{
		get
		{
			return m_ProductBackEndId;
		}
	}

	public string Price
	{
		get
		{
			return m_Price;
		}
		set
		{
			m_Price = value;
		}
	}

	public string SpecialTitle { get; private set; }

	public string SpecialDescription { get; private set; }

	public string PackName
	{
		get
		{
			return m_PackName;
		}
	}

	public PackType Type
	{
		get
		{
			return m_PackType;
		}
	}

	public List<StoreProductDisplay> ProductOffering
	{
		get
		{
			return m_ProductOffering;
		}
	}

	public JSONArray ProductItems { get; private set; }

	public bool IsUniqueOffer
	{
		get
		{
			return m_IsUniqueOffer;
		}
		set
		{
			m_IsUniqueOffer = value;
		}
	}

	public bool IsAvailable
	{
		get
		{
			return m_IsAvailable;
		}
		set
		{
			// The event fires on every assignment, even when the value is unchanged, and passes
			// this offer's product id.
			m_IsAvailable = value;
			if (offerStatusChanged != null)
			{
				offerStatusChanged(m_ProductId);
			}
		}
	}

	public DateTime StartDate
	{
		get
		{
			return m_StartDate;
		}
	}

	public DateTime EndDate
	{
		get
		{
			return m_EndDate;
		}
	}

	public DateTime ExpireTime { get; private set; }

	public bool HasTimer
	{
		get
		{
			return m_HasTimer;
		}
	}

	public int GoldAmount { get; private set; }

	public int DaysSubscription { get; private set; }

	public int Position { get; private set; }

	/// <summary>
	/// The event is static, so one subscription receives changes from all offers, and handlers get
	/// only the id.
	/// </summary>
	public static event Action<string> offerStatusChanged;

	public IAPStoreProduct()
	{
	}

	public IAPStoreProduct(PackType packType, string productBackendId, string productId, string packName, int goldAmount, int daysSubscription, List<StoreProductDisplay> productOffering, JSONArray productItems, bool isUniqueOffer, int position, DateTime startDate = default(DateTime), DateTime endDate = default(DateTime), string specialTitle = "", string specialDescription = "", DateTime expireTime = default(DateTime))
	{
		m_IsUniqueOffer = isUniqueOffer;
		m_PackType = packType;
		m_ProductBackEndId = productBackendId;
		m_ProductId = productId;
		m_PackName = packName;
		m_ProductOffering = productOffering;
		SpecialTitle = specialTitle;
		SpecialDescription = specialDescription;
		ProductItems = productItems;
		GoldAmount = goldAmount;
		DaysSubscription = daysSubscription;
		Position = position;
		// A timer exists only when startDate differs from the default. Otherwise endDate and
		// expireTime are ignored, both keep their defaults and HasTimer stays false.
		if (startDate.ToString() != new DateTime().ToString())
		{
			m_HasTimer = true;
			m_StartDate = startDate;
			m_EndDate = endDate;
			ExpireTime = expireTime;
		}
	}
}
