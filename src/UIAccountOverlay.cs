using UnityEngine;

public class UIAccountOverlay : MonoBehaviour
{
	public GameObject signIn;
	public UIButton facebookButton;
	public UIButton googleButton;
	public UIButton newAccountButton;
	public UIButton logOutButton;

	private void Awake()
	{
		EventDelegate.Set(facebookButton.onClick, () => GameManager.Instance.LoginFacebook());
		EventDelegate.Set(googleButton.onClick, () => GameManager.Instance.LoginGoogle());
		EventDelegate.Set(newAccountButton.onClick, () =>
		{
			LoginParams loginParams = new LoginParams();
			loginParams.SetForNewAccount();
			GameManager.Instance.InitGame(loginParams);
		});
		EventDelegate.Set(logOutButton.onClick, () => GameManager.Instance.LogOutAccount((Response response) =>
		{
			if (response.Code == Response.STATUS_OK)
			{
				GameManager.Instance.InitGame();
			}
		}));
	}
}
