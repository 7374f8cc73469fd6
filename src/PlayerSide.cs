// The side a player has chosen; the ids the server sends as "side".
public enum PlayerSide
{
	None = 0,
	North = 1,
	South = 2
}
