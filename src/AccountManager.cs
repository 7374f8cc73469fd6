/// <summary>
/// Holds static sign-in state in two provider flags and an email. The player counts as logged in if
/// either flag is set or the email is non-empty.
/// </summary>
public static class AccountManager
{
	public static bool IsFbAuthentificated;
	public static bool IsGPAuthentificated;
	public static string accountEmail = string.Empty;

	public static bool IsLoggedIn()
	{
		return IsFbAuthentificated || IsGPAuthentificated || !string.IsNullOrEmpty(accountEmail);
	}

	public static void ResetData()
	{
		IsFbAuthentificated = false;
		IsGPAuthentificated = false;
		accountEmail = string.Empty;
	}
}
