/*
 * Turns one reinforcement JSON node into read-only values. The real grid position is converted
 * through the game's kingdom service into display coordinates and a display kingdom id.
 */
using UnityEngine;
using SimpleJson;

// Reinforcement sent node: {"playerId" (reinforced player, negative for a wonder), "playerName", "troops", "x", "y" (real grid)}.
public class ActiveReinforcement
{
	public ActiveReinforcement(JSONNode reinforcement)
	{
		PlayerID = ConvertJson.ToInt32(reinforcement.GetValue("playerId"));
		PlayerName = ConvertJson.ToString(reinforcement.GetValue("playerName"));
		Troops = ConvertJson.ToInt32(reinforcement.GetValue("troops"));
		// x and y are read as integers and put into one Vector2, so the same position feeds both
		// display lookups.
		Vector2 position = new Vector2(ConvertJson.ToInt32(reinforcement.GetValue("x")), ConvertJson.ToInt32(reinforcement.GetValue("y")));
		Vector2 display = Game.Instance.Kingdoms.GetDisplayGridPosition(position);
		DisplayX = display.x;
		DisplayY = display.y;
		DisplayK = Game.Instance.Kingdoms.GetDisplayKingdomId(position);
	}

	public int PlayerID { get; private set; }

	public string PlayerName { get; private set; }

	public int Troops { get; private set; }

	public float DisplayX { get; private set; }

	public float DisplayY { get; private set; }

	public int DisplayK { get; private set; }
}
