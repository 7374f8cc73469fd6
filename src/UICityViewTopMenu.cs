/*
 * The city view's top menu: the player's name and the city's resources. Filled on enable, when the
 * user arrives or is renamed, and whenever the resources are refreshed.
 */
using SimpleJson;
using UnityEngine;

public class UICityViewTopMenu : MonoBehaviour
{
	public UILabel userNameLabel;
	public UILabel stoneLabel;
	public UILabel woodLabel;
	public UILabel ironLabel;
	public UILabel foodLabel;
	public UILabel silverLabel;

	void OnEnable()
	{
		GameManager.InitUser += OnInitUser;
		GameManager.UpdateUserName += OnUpdateUserName;
		GameManager.UpdateResources += OnUpdateResources;
		if (Game.Instance.User != null)
			OnInitUser(Game.Instance.User);
		OnUpdateResources(null);
	}

	void OnDisable()
	{
		GameManager.InitUser -= OnInitUser;
		GameManager.UpdateUserName -= OnUpdateUserName;
		GameManager.UpdateResources -= OnUpdateResources;
	}

	private void OnInitUser(User user)
	{
		userNameLabel.text = user.Name;
	}

	private void OnUpdateUserName(bool changed)
	{
		if (Game.Instance.User != null)
			OnInitUser(Game.Instance.User);
	}

	private void OnUpdateResources(JSONNode data)
	{
		stoneLabel.text = Amount(ResourcesTypes.STONE);
		woodLabel.text = Amount(ResourcesTypes.WOOD);
		ironLabel.text = Amount(ResourcesTypes.IRON);
		foodLabel.text = Amount(ResourcesTypes.FOOD);
		silverLabel.text = Amount(ResourcesTypes.SILVER);
	}

	private static string Amount(int type)
	{
		return Utils.FormatNumberKilo((long)Game.Instance.getResource(type).Amount);
	}
}
