/*
 * Account screen buttons. Each login choice fills a LoginParams and restarts the game through
 * GameManager.InitGame, and log out restarts it with no params once the server answers OK.
 */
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
		EventDelegate.Set(facebookButton.onClick, () =>
		{
			LoginParams loginParams = new LoginParams();
			loginParams.SetForFacebookLogIn();
			GameManager.Instance.InitGame(loginParams);
		});
		EventDelegate.Set(googleButton.onClick, () =>
		{
			LoginParams loginParams = new LoginParams();
			GooglePlayGames.PlayGamesPlatform platform = GooglePlayGames.PlayGamesPlatform.Instance;
			// Without a signed-in Google Play session the login still goes ahead, with an empty
			// user id and token.
			if (!platform.IsAuthenticated())
			{
				loginParams.SetGoogleInfo(string.Empty, string.Empty);
				GameManager.Instance.InitGame(loginParams);
				return;
			}
			// InitGame runs inside this callback, so the login waits for the server auth code.
			platform.GetServerAuthCode((GooglePlayGames.BasicApi.CommonStatusCodes status, string token) =>
			{
				loginParams.SetGoogleInfo(platform.GetUserId(), token);
				GameManager.Instance.InitGame(loginParams);
			});
		});
		EventDelegate.Set(newAccountButton.onClick, () =>
		{
			LoginParams loginParams = new LoginParams();
			loginParams.SetForNewAccount();
			GameManager.Instance.InitGame(loginParams);
		});
		// A failed log-out leaves the current session running; only STATUS_OK restarts the game.
		EventDelegate.Set(logOutButton.onClick, () => GameManager.Instance.LogOutAccount((Response response) =>
		{
			if (response.Code == Response.STATUS_OK)
			{
				GameManager.Instance.InitGame();
			}
		}));
	}
}
