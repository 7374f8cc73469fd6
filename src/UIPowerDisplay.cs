/*
 * Keeps a label showing the user's formatted power. The label is filled on enable when a user
 * exists, and again whenever a power update or user initialization event fires.
 */
using UnityEngine;

public class UIPowerDisplay : MonoBehaviour
{
	public UILabel powerAmountLabel;
	
	public void OnEnable() 
	{
		if(Game.Instance.User != null)
			OnPowerAmountUpdate();
		
		// The subscriptions here are removed in OnDisable, so a hidden display gets no updates and
		// each enable adds exactly one handler.
		Response.UpdatePower += OnPowerAmountUpdate;
		GameManager.InitUser += OnInitUser;
	}
	
	public void OnDisable() 
	{
		Response.UpdatePower -= OnPowerAmountUpdate;
		GameManager.InitUser -= OnInitUser;
	}
	
	private void OnPowerAmountUpdate()
	{
		powerAmountLabel.text = Utils.FormatNumber(Game.Instance.User.Power).ToString();
	}
	
	private void OnInitUser(User user) 
	{
		powerAmountLabel.text = Utils.FormatNumber(user.Power).ToString();
	}
}
