/*
 * Parses one server offer node, entirely in the constructor, into the values an IAPStoreProduct
 * needs. A dailyRewards node makes a subscription and supplies the item list; otherwise a
 * top-level items array makes a Special pack, and a later downloadPath overrides either type as
 * SpecialCustom. Each gold amount, bonus, item and alliance gift appends a display line to
 * ProductOffering, in that order. Timer fields are turned from relative seconds into absolute
 * dates using the local clock at the moment of parsing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using I2.Loc;
using SimpleJson;

public class IAPStoreProductFormatter
{
	private string m_ProductId;

	private string m_ProductBackEndId;

	private string m_Price;

	private string m_PackName;

	private List<StoreProductDisplay> m_ProductOffering;

	private JSONArray m_ProductItems;

	protected IAPStoreProduct.PackType m_PackType;

	private bool m_IsUniqueOffer;

	private int m_GoldAmount;

	private int m_daysSubscription;

	private string m_DownloadPath;

	private string m_SpecialTitle;

	private string m_SpecialDescriptionTitle;

	private DateTime m_StartDate;

	private DateTime m_EndDate;

	private bool m_HasTimer;

	private bool isSubscription;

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

	public string PackName
	{
		get
		{
			return m_PackName;
		}
	}

	public IAPStoreProduct.PackType PackType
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

	public JSONArray ProductItems
	{
		get
		{
			return m_ProductItems;
		}
	}

	public bool IsUniqueOffer
	{
		get
		{
			return m_IsUniqueOffer;
		}
	}

	public bool HasTimer
	{
		get
		{
			return m_HasTimer;
		}
	}

	public int GoldAmount
	{
		get
		{
			return m_GoldAmount;
		}
	}

	public int DaysSubscription
	{
		get
		{
			return m_daysSubscription;
		}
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

	public string SpecialTitleDescriptionKey { get; private set; }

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

	public DateTime ExpireDate { get; private set; }

	public int FakeTimerDuration { get; private set; }

	public int Position { get; private set; }

	public IAPStoreProductFormatter(JSONNode json)
	{
		m_ProductId = string.Empty;
		m_ProductBackEndId = string.Empty;
		m_Price = string.Empty;
		m_PackName = string.Empty;
		m_DownloadPath = string.Empty;
		m_SpecialTitle = string.Empty;
		m_SpecialDescriptionTitle = string.Empty;
		m_StartDate = default(DateTime);
		m_EndDate = default(DateTime);
		// Outside a subscription days stays 0, and display quantities use "1" instead.
		int days = 0;
		int num = 0;
		m_ProductOffering = new List<StoreProductDisplay>();
		m_ProductItems = new JSONArray();
		m_PackType = IAPStoreProduct.PackType.Normal;
		object value;
		if (json.TryGetValue("internalId", out value))
		{
			m_ProductBackEndId = ConvertJson.ToString(value);
		}
		object value2;
		// Subscription path: 100 gold per day over 30 days names the pack after the total of 3000
		// (formatted) and shows a 100-gold line with quantity 30. The localized description's
		// placeholders get the total and the day count.
		if (json.TryGetValue("dailyRewards", out value) && value != null)
		{
			JSONNode jSONNode = (JSONNode)value;
			isSubscription = true;
			num = ConvertJson.ToInt32(jSONNode.GetValue("gold"));
			days = ConvertJson.ToInt32(jSONNode.GetValue("days"));
			m_daysSubscription = days;
			m_GoldAmount = num;
			m_PackName = Utils.FormatNumber(num * days) + " " + ScriptLocalization.Gold;
			m_ProductOffering.Add(new StoreProductDisplay(Utils.FormatNumber(num) + " " + ScriptLocalization.Gold, isSubscription ? days.ToString() : "1", "gold_s"));
			m_SpecialDescriptionTitle = ScriptLocalization.SubscriptionPackInfo.Replace("{TOTAL_GOLD_AMOUNT}", Utils.FormatNumber(num * days) + " " + ScriptLocalization.Gold).Replace("{NUMBER}", days.ToString());
			m_PackType = IAPStoreProduct.PackType.Subscription;
			m_DownloadPath = null;
			// A subscription's items come from inside dailyRewards, so a top-level items array is
			// then not read.
			jSONNode.TryGetValue("items", out value2);
		}
		else if (json.TryGetValue("items", out value2) && value2 != null)
		{
			m_PackType = IAPStoreProduct.PackType.Special;
		}
		// A top-level gold value replaces the pack name and adds its own line. GoldAmount keeps
		// the value set by the subscription branch, or 0.
		if (json.TryGetValue("gold", out value) && value != null)
		{
			num = ConvertJson.ToInt32(value);
			m_ProductOffering.Add(new StoreProductDisplay(Utils.FormatNumber(num) + " " + ScriptLocalization.Gold, isSubscription ? days.ToString() : "1", "gold_s"));
			m_PackName = Utils.FormatNumber(num) + " " + ScriptLocalization.Gold;
		}
		if (json.TryGetValue("externalId", out value))
		{
			JSONNode jSONNode2 = (JSONNode)value;
			// The deploy store chooses which externalId key becomes ProductId, and a missing key
			// leaves it empty. This step runs before the item loop, which records ProductId for
			// temporary boosts.
			switch (IAPSettings.Instance.DeployStore)
			{
			case IAPStoreManager.Stores.NAVER:
			{
				object value3;
				if (jSONNode2.TryGetValue("naver", out value3))
				{
					m_ProductId = ConvertJson.ToString(value3);
				}
				break;
			}
			case IAPStoreManager.Stores.OneStore:
			{
				object value3;
				if (jSONNode2.TryGetValue("onestore", out value3))
				{
					m_ProductId = ConvertJson.ToString(value3);
				}
				break;
			}
			default:
			{
				object value3;
				if (jSONNode2.TryGetValue("android", out value3))
				{
					m_ProductId = ConvertJson.ToString(value3);
				}
				break;
			}
			}
		}
		if (json.TryGetValue("goldBonus", out value) && value != null)
		{
			m_ProductOffering.Add(new StoreProductDisplay(Utils.FormatNumber(ConvertJson.ToInt32(value)) + " " + ScriptLocalization.Gold + " Bonus", isSubscription ? days.ToString() : "1", "gold_s"));
		}
		if (value2 != null)
		{
			object value4;
			// id and amount live outside the loop, so an element that lacks either field carries
			// over the previous element's value.
			string id = string.Empty;
			int amount = 0;
			((JSONArray)value2).ForEach(delegate(JSONNode dataObject)
			{
				if (dataObject.TryGetValue("id", out value4))
				{
					id = ConvertJson.ToString(value4);
				}
				if (dataObject.TryGetValue("amount", out value4))
				{
					amount = ConvertJson.ToInt32(value4);
				}
				Item item = Game.Instance.Items.GetItem(id);
				if (item is ItemBoost)
				{
					ItemBoost itemBoost = item as ItemBoost;
					// Temporary boosts are registered in shared ItemsHandler maps keyed by item id
					// and pointing to this offer's ProductId. A later offer with the same boost
					// overwrites the entry.
					if (ItemsHandler.TemporaryBoosts.Contains(itemBoost.BoostName))
					{
						ItemsHandler.BoostsInActiveStorePacks[itemBoost.Id] = itemBoost.BoostName;
						ItemsHandler.PromoPacksWithTempBoosts[itemBoost.Id] = ProductId;
					}
				}
				// Subscription quantities are multiplied by days, so amount 2 over 30 days shows
				// 60.
				m_ProductOffering.Add(new StoreProductDisplay(item.GetTitle(), isSubscription ? Utils.FormatNumber(days * amount) : Utils.FormatNumber(amount), item.GetIconSpriteName()));
				((JSONNode)m_ProductItems).Add(dataObject);
			});
		}
		AllianceGiftItem value5;
		// A gift type that is absent from Game.AllianceGifts adds no line.
		if (json.TryGetValue("giftType", out value) && value != null && Game.AllianceGifts.TryGetValue(ConvertJson.ToUInt32(value), out value5))
		{
			m_ProductOffering.Add(new StoreProductDisplay(value5.Name, "1", value5.Icon));
		}
		if (json.TryGetValue("specialTitle", out value))
		{
			m_SpecialTitle = ConvertJson.ToString(value);
		}
		if (json.TryGetValue("specialTitleDescription", out value))
		{
			SpecialTitleDescriptionKey = ConvertJson.ToString(value);
			// The key is always kept, but a subscription keeps the description built earlier from
			// its localized template.
			if (m_PackType != IAPStoreProduct.PackType.Subscription)
			{
				m_SpecialDescriptionTitle = ConvertJson.ToString(value);
			}
		}
		if (json.TryGetValue("downloadPath", out value))
		{
			// This check runs after the items and dailyRewards branches, so a download path turns
			// any pack, a subscription included, into SpecialCustom.
			m_PackType = IAPStoreProduct.PackType.SpecialCustom;
			m_DownloadPath = ConvertJson.ToString(value);
		}
		if (json.TryGetValue("timeLeft", out value))
		{
			m_HasTimer = true;
			int seconds = ConvertJson.ToInt32(value);
			// timeLeft is relative: 600 sets the end ten minutes after the local clock's current
			// time. Only this field turns the timer on.
			m_EndDate = DateTime.Now.AddSeconds(seconds);
		}
		if (json.TryGetValue("duration", out value))
		{
			int seconds2 = ConvertJson.ToInt32(value);
			// duration backdates the start, so 3600 places it one hour before now. It has no
			// effect on HasTimer.
			m_StartDate = DateTime.Now.AddSeconds(-seconds2);
		}
		if (json.TryGetValue("position", out value))
		{
			Position = ConvertJson.ToInt32(value);
		}
		if (json.TryGetValue("fakeTimer", out value))
		{
			JSONNode jSONNode3 = (JSONNode)value;
			if (jSONNode3.TryGetValue("default", out value))
			{
				FakeTimerDuration = ConvertJson.ToInt32(value);
			}
			// A value for the player's store group overrides the default duration.
			if (jSONNode3.TryGetValue(Game.Instance.StoreGroup, out value))
			{
				FakeTimerDuration = ConvertJson.ToInt32(value);
			}
		}
		if (json.TryGetValue("endAt", out value))
		{
			string text = ConvertJson.ToString(value);
			DateTime result;
			// The parse expects UTC with milliseconds and a literal Z. A string that fails to
			// parse leaves ExpireDate at its default.
			if (DateTime.TryParseExact(text, "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out result))
			{
				ExpireDate = result;
			}
		}
		// Every timed offer is marked unique.
		if (m_HasTimer)
		{
			m_IsUniqueOffer = true;
		}
	}
}
