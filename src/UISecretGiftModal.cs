/*
 * Shows the secret gift's reward and lets it be collected once its countdown has ended.
 */
using UnityEngine;

public class UISecretGiftModal : MonoBehaviour
{
	public UISprite icon;
	public UILabel itemName;
	public UIButton collectButton;

	private void Awake()
	{
		EventDelegate.Set(collectButton.onClick, () =>
		{
			GameManager.Instance.CollectSecretGift();
			// The modal closes straight after CollectSecretGift is called.
			UIModal.Instance.Hide(gameObject);
		});
	}

	private void OnEnable()
	{
		UISecretGift gift = GameManager.Instance.uiScripts.uiSecretGift;
		if (gift.RewardItem != null)
		{
			icon.spriteName = gift.RewardItem.GetIconSpriteName();
			itemName.text = gift.RewardItem.GetTitle();
		}
		collectButton.isEnabled = gift.RewardItem != null && gift.TimeLeft <= 0;
	}
}
