/// <summary>
/// Collects the login choices made before signing in: forced Facebook or Google Play sign-up, a new
/// account, the Google id and token, and optional email credentials.
/// </summary>
public class EmailSignIn
{
	public string em;
	public string pas;


	public EmailSignIn(string email, string password)
	{
		em = email;
		pas = password;
	}
}

public class LoginParams
{
	public bool forceFbSignUp;
	public bool forceGooglePlay;
	/// <summary>
	/// Both stay empty strings until SetGoogleInfo fills them.
	/// </summary>
	public string googleId = string.Empty;
	public string accesToken = string.Empty;
	public EmailSignIn emailSignIn;
	public bool startNewAccount;

	public LoginParams()
	{
	}

	public void SetForFacebookLogIn()
	{
		forceFbSignUp = true;
	}

	public void SetGoogleInfo(string id, string token)
	{
		googleId = id;
		accesToken = token;
		forceGooglePlay = true;
	}

	public void SetForNewAccount()
	{
		startNewAccount = true;
	}

	public void SetForEmailSignIn(string email, string password)
	{
		emailSignIn = new EmailSignIn(email, password);
	}
}
