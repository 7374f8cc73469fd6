/*
 * Fills one chat row from a ChatMessage: sender text and colour, flag, body, local time, avatar,
 * title and VIP badge. It also keeps the sender's id, side, avatar, name and acronym, so that
 * clicking the row can open the user menu for any player other than the local user.
 */
using I2.Loc;
using UnityEngine;

public class UIChatMessage : MonoBehaviour
{

	public Color senderDefaultColor;
	public Color senderKvKColor;
	public UILabel sender;
	public UILabel body;
	public UILabel date;
	public UISprite background;
	public UISprite avatar;
	public UILabel titleLabel;
	public UIWidget vipDecorator;
	public UILabel VipLabel;
	public Color titleGoodColor;
	public Color titleBadColor;
	public UISprite countryFlag;

	/// <summary>
	/// Sender details copied in SetChatMessage and passed to ShowUserMenu on click.
	/// </summary>
	int m_UserId = 0;
	PlayerSide m_UserSide;
	int m_UserAvatar = 0;
	string m_UserName = null;
	string m_AllianceAcronym = null;

	void OnClick()
	{
		// The row fades from alpha 1 to 0 over 0.3 s on every click. Clicks on the local user's
		// own messages open no menu.
		TweenAlpha.Begin(gameObject, 0.3f, 1.0f, 0.0f);
		if (m_UserId != Game.Instance.User.Id)
		{
			GameManager.Instance.uiScripts.uiUserMenu.ShowUserMenu(m_UserAvatar, m_AllianceAcronym, m_UserName, m_UserId, m_UserSide);
		}
	}

	public void SetChatMessage(ChatMessage chatMessage)
	{
		m_UserName = chatMessage.SenderName;
		m_AllianceAcronym = chatMessage.SenderAcronym;
		// The acronym and name are joined with no separator.
		sender.text = chatMessage.SenderAcronym + chatMessage.SenderName;
		sender.color = KvKGameEvent.IsOutlander(chatMessage.OriginalKingdomId) ? senderKvKColor : senderDefaultColor;

		if(string.IsNullOrEmpty(chatMessage.CountryCode))
		{
			// Messages with no country code use the "XX" flag sprite.
			countryFlag.spriteName="XX";
		}
		else
		{
			countryFlag.spriteName = chatMessage.CountryCode;
		}
		
		// Text from blocked players is replaced by a localized notice, so the RTL fix below only
		// applies to shown text.
		if (GameManager.Instance.CheckIfUserIsBlocked(chatMessage.PlayerId))
		{
			body.text = I2.Loc.ScriptLocalization.BlockedUserMessage;
		}
		else
		{
			body.text = chatMessage.Body;
			
			if (LocalizationManager.IsRight2Left)
			{
				body.text = LocalizationManager.ApplyRTLfix(body.text, 60, true);
			}
		}
		
		date.text = Utils.FormatTimeToLocalFromString(chatMessage.Timestamp);
		if (LocalizationManager.IsRight2Left)
		{
			date.text = LocalizationManager.ApplyRTLfix(date.text);
		}
		
		m_UserSide = chatMessage.PlayerSide;
		
		if (chatMessage.PlayerSide == PlayerSide.None)
		{	// Should not happen
			avatar.spriteName = "0_avatar_1";
		}
		else
		{	
			// The sprite name is built as side number, "_avatar_", then avatar id. For example,
			// side 2 with avatar 5 gives "2_avatar_5".
			avatar.spriteName = (int)chatMessage.PlayerSide + "_avatar_" + chatMessage.AvatarId;
		}

		m_UserAvatar = chatMessage.AvatarId;
		m_UserId = chatMessage.PlayerId;
		
		NGUITools.SetActive(titleLabel.gameObject, chatMessage.WonderTitleId != 0);
		if (chatMessage.WonderTitleId != 0)
		{
			// The key is "The" plus the title enum's name, followed by ", F" and the display
			// kingdom id. Title ids up to 9 get the good colour and higher ids get the bad one.
			titleLabel.text = ScriptLocalization.Get("The" + ((WonderTitleKind)chatMessage.WonderTitleId).ToString()) + ", F" + Game.Instance.Kingdoms.GetDisplayKingdomId(chatMessage.OriginalKingdomId);
			titleLabel.color = chatMessage.WonderTitleId <= 9 ? titleGoodColor : titleBadColor;
		}
		
		// The VIP badge appears only for a nonzero level and shows that number.
		if (chatMessage.VipLevel != 0)
		{
			NGUITools.SetActive(vipDecorator.gameObject, true);	
			VipLabel.text = chatMessage.VipLevel.ToString();
		}
		else
		{
			NGUITools.SetActive(vipDecorator.gameObject, false);
		}
	}
}
