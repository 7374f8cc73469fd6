// How the player signed in.
public enum LoginType
{
	None,
	Email,
	Facebook,
	Googleplay
}
