using UnityEngine;

// The home marker on the kingdom map: shows where the player's city is (also right after a teleport); a tap centres the map on it.
public class MapHomeIndicator : MonoBehaviour
{
	public UILabel coordinatesLabel;

	void Update()
	{
		if (Game.Instance.User != null)
			coordinatesLabel.text = Game.Instance.Kingdoms.GetDisplayCoordinatesWithKingdomString(new Vector2(Game.Instance.User.X, Game.Instance.User.Y));
	}

	public void OnClick()
	{
		if (KingdomGridHandler.Instance != null)
			KingdomGridHandler.Instance.CenterGridPosition(new Vector2(Game.Instance.User.X, Game.Instance.User.Y));
	}
}
