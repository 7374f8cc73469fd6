/*
 * Fills one boost row: the icon and localized title and description come from the boost name. For
 * an active boost it also shows the bonus percentage and a once-per-second countdown, coloured by
 * the time remaining. The use button opens the boost items window for this boost, except for
 * kingdomPass, which has no use button.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBoostMenuItem : MonoBehaviour
{

	[Header("Components")]
	public UILabel boostTitle;
	public UILabel boostInfo;
	public GameObject activesContainer;
	public UILabel boostTimeLeftLabel;
	public UILabel boostBonus;
	public UISprite boostIcon;
	public UISprite boostIconDisabled;
	public UIButton getItemsButton;

	public UISprite timeLeftBackgorund;

	private float m_TimeLeft;
	private float m_Speed;

	public Color32 greenColor = Color.green;
	public Color32 yellowColor = Color.yellow;
	public Color32 redColor = Color.red;

	/// <summary>
	/// Under 900 seconds the background is red and under 3600 seconds it is yellow. For example,
	/// 1200 seconds left shows yellow.
	/// </summary>
	private const int redLimitSeconds = 900;
	private const int yellowLimitSeconds = 3600;

	public GameObject useButtonGraphics;

	public Dictionary<UIButton, UILabel> buttonLabels = new Dictionary<UIButton, UILabel>();

	private string typeName;

	public void SetValuesBoost(string boostName, Booster activeBoost = null)
	{
		// The kingdomPass row hides its use button graphics and never binds the click handler.
		bool hasUseButton = boostName != ItemsHandler.AvailableBoosts["kingdomPass"];
		NGUITools.SetActive(useButtonGraphics, hasUseButton);

		boostIcon.spriteName = boostIconDisabled.spriteName = boostName;
		boostTitle.text = I2.Loc.ScriptLocalization.Get(boostName + "Title", false);
		boostInfo.text = I2.Loc.ScriptLocalization.Get(boostName + "Description", false);
		if (I2.Loc.LocalizationManager.IsRight2Left)
		{
			boostTitle.text = I2.Loc.LocalizationManager.ApplyRTLfix(boostTitle.text);
			boostInfo.text = I2.Loc.LocalizationManager.ApplyRTLfix(boostInfo.text, 40);
		}

		typeName = boostName;

		if (hasUseButton)
		{
			EventDelegate.Set(getItemsButton.onClick, OpenGetItemsWindow);
		}

		if (activeBoost != null)
		{
			// The bonus label is hidden when the bonus is 0.
			NGUITools.SetActive(boostBonus.gameObject, activeBoost.BonusValue != 0);
			boostBonus.text = activeBoost.BonusValue + "%";
			m_Speed = 1f;
			m_TimeLeft = activeBoost.TimeLeft;

			activesContainer.SetActive(true);

			if (m_TimeLeft < redLimitSeconds)
			{
				timeLeftBackgorund.color = redColor;
			}
			else if (m_TimeLeft < yellowLimitSeconds)
			{
				timeLeftBackgorund.color = yellowColor;
			}
			else
			{
				timeLeftBackgorund.color = greenColor;
			}
		}
		else
		{
			activesContainer.SetActive(false);
		}

		if (activeBoost != null)
		{
			// Starts ticking almost at once and then every m_Speed seconds, which is 1 second.
			InvokeRepeating("UpdateProgressTimer", 0.001f, m_Speed);
		}
	}

	public void UpdateProgressTimer()
	{
		// The label shows the value before it is decremented. With 2 seconds left it shows 2, 1
		// and 0, and then the value goes to -1 and the timer stops.
		boostTimeLeftLabel.text = I2.Loc.ScriptLocalization.TimeLeft + ": " + Utils.FormatTime(m_TimeLeft);

		m_TimeLeft -= m_Speed;

		if (m_TimeLeft < 0)
		{
			CancelInvoke("UpdateProgressTimer");
			// Hides the countdown area once time runs out. The row itself stays in the list.
			activesContainer.SetActive(false);
		}
	}

	public void OpenGetItemsWindow()
	{
		GameManager.Instance.uiScripts.uiShowItems.ShowBoostItems(typeName);
	}

}
