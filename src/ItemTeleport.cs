/*
 * Represents a single teleport item whose kind, beginner or advanced, comes from the "type" string
 * and selects its icon, localized title and description. Display setup adds an info button that
 * logs a metric and opens an explanation modal. The buy paths attach the purchase handler and
 * switch the use button off.
 */
using UnityEngine;
using System;
using I2.Loc;
using SimpleJson;

public class ItemTeleport : Item
{
	public enum Type
	{
		None = 0,
		Beginner,
		Advanced
	}

	/// <summary>
	/// Stays None when "type" is missing or is any string other than "beginner" or "advanced". With
	/// None, the icon, title and description methods return empty strings.
	/// </summary>
	Type m_TeleportType;

    #region Constructor

    public ItemTeleport(JSONNode itemObject)
	{
		ItemCategory = ItemsHandler.ItemCategory.Special;

		object obj;
		if (itemObject.TryGetValue("type", out obj))
		{
			string typeName = ConvertJson.ToString(obj);
			if (typeName.Equals("beginner"))
				m_TeleportType = Type.Beginner;
			else if (typeName.Equals("advanced"))
				m_TeleportType = Type.Advanced;
		}

		// Quantity is fixed at 1 whatever the node contains.
		Quantity = 1;
	}

	public Type TeleportType
	{
		get
		{
			return m_TeleportType;
		}
	}

	#endregion

	public override bool CanUseMultiple
	{
		get
		{
			return false;
		}
	}

	#region Item things

	public override string GetIconSpriteName()
	{
		if (m_TeleportType == Type.Beginner)
			return "teleport_beginner";
		else if (m_TeleportType == Type.Advanced)
			return "teleport_advanced";
		return string.Empty;
	}

	public override string GetTitle()
	{
		if (TeleportType == Type.Beginner)
			return ScriptLocalization.Get("BeginnerTeleport", true, 40);
		else if (TeleportType == Type.Advanced)
			return ScriptLocalization.Get("AdvancedTeleport", true, 40);
		return string.Empty;
	}

	public override string GetDescription()
	{
		if (TeleportType == Type.Beginner)
			return ScriptLocalization.Get("BeginnerTeleportDescription", true, 40);
		else if (TeleportType == Type.Advanced)
			return ScriptLocalization.Get("AdvancedTeleportDescription", true, 40);
		return string.Empty;
	}

	public override void SetItemForDisplay(UIItem uiItem, bool useButtonVisible = false)
	{
		// The caller's useButtonVisible is not forwarded; false is always passed to the base
		// setup.
		base.SetItemForDisplay(uiItem, false);
		uiItem.SetIconSize(92, 92);
		uiItem.SetInfoButtonState(true);
		if (uiItem.infoButton != null)
			EventDelegate.Add(uiItem.infoButton.onClick, delegate()
			{
				// The metric entry includes the enum name, so a beginner item logs "Beginner
				// Teleport Information Button".
				MetricsManagerHandler.Log_ActionCityView(new string[] { "Teleport", m_TeleportType.ToString() + " Teleport Information Button" });
				GameManager.Instance.ShowGeneralModal(ScriptLocalization.TeleportInfo, string.Empty, ScriptLocalization.TeleportInfoDescription, true);
			});
	}

	public override void SetItemForBuy(UIItem uiItem)
	{
		base.SetItemForBuy(uiItem);
		if (uiItem.purchaseButton != null)
			EventDelegate.Add(uiItem.purchaseButton.onClick, uiItem.BuyItem);

		uiItem.SetUseButtonState(false);
	}

	public override void SetItemForBuyAndUse(UIItem uiItem)
	{
		base.SetItemForBuyAndUse(uiItem);
		if (uiItem.purchaseButton != null)
			EventDelegate.Add(uiItem.purchaseButton.onClick, uiItem.BuyAndUseItem);

		uiItem.SetUseButtonState(false);
	}

	#endregion

}
