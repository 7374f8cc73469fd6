/*
 * An email sign-in form: sign in, create an account and then sign in with the same fields, or ask
 * for a password reset. All outcomes are reported through one error label.
 */
using UnityEngine;

public class UIAccountSignIn : MonoBehaviour
{
	public UIInput email;
	public UIInput password;
	public UILabel errorLabel;
	public UIButton signInButton;
	public UIButton createAccountButton;
	public UIButton forgotPasswordButton;

	private void Awake()
	{
		EventDelegate.Set(signInButton.onClick, SignIn);
		// After a successful creation, the same email and password are used to sign in straight
		// away.
		EventDelegate.Set(createAccountButton.onClick, () => GameManager.Instance.CreateNewAccount(email.value, password.value, (Response response) =>
		{
			if (response.Code == Response.STATUS_OK)
			{
				SignIn();
			}
			else
			{
				object message;
				// The server's errorMessage is shown when it is present and non-null, otherwise a
				// generic try-again text.
				ShowError(response.Message.TryGetValue("errorMessage", out message) && message != null ? ConvertJson.ToString(message) : I2.Loc.ScriptLocalization.PleaseTryAgainLater);
			}
		}));
		EventDelegate.Set(forgotPasswordButton.onClick, () => GameManager.Instance.ForgotAccountPassword(email.value, (Response response) =>
		{
			// A successful reset request clears the label, which also hides it.
			ShowError(response.Code == Response.STATUS_OK ? string.Empty : I2.Loc.ScriptLocalization.PleaseTryAgainLater);
		}));
	}

	private void OnEnable()
	{
		ShowError(string.Empty);
	}

	private void SignIn()
	{
		ShowError(string.Empty);
		LoginParams loginParams = new LoginParams();
		loginParams.SetForEmailSignIn(email.value, password.value);
		GameManager.Instance.InitGame(loginParams);
	}

	public void ShowError(string message)
	{
		errorLabel.text = message;
		// The label is visible only while it has text; an empty or null message hides it.
		NGUITools.SetActive(errorLabel.gameObject, !string.IsNullOrEmpty(message));
	}
}
