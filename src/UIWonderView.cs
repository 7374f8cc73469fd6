using UnityEngine;
using I2.Loc;

// The wonder's view (uiWindows.uiWonderView, opened by tapping a wonder tile): its state, the alliance holding it and its
// king; its buttons attack, scout and reinforce the wonder through MilitaryManager, or list the troops reinforcing it.
public class UIWonderView : MonoBehaviour
{
	public UILabel title;
	public UILabel status;
	public UILabel alliance;
	public UILabel king;
	public UILabel coordinates;

	void OnEnable()
	{
		WorldTile tile = GameManager.Instance.activeKingdomTile;
		WonderCacheResource wonder = tile == null ? null : tile.cacheResource as WonderCacheResource;
		if (wonder == null)
			return;
		title.text = ScriptLocalization.WonderName + " " + ScriptLocalization.Level + " " + wonder.Level;
		status.text = wonder.Status == WonderCacheResource.WonderStatus.Protected ? ScriptLocalization.NotificationWonderProtectedTitle
			: wonder.Status == WonderCacheResource.WonderStatus.Contested ? ScriptLocalization.NotificationWonderContestedTitle : string.Empty;
		alliance.text = ScriptLocalization.WonderAlliance + ": " + (wonder.AllianceId > 0 ? "<" + wonder.AllianceAcronym + ">" + wonder.AllianceName : ScriptLocalization.WonderNotOccupied);
		king.text = ScriptLocalization.WonderKing + ": " + (string.IsNullOrEmpty(wonder.KingName) ? "-" : wonder.KingName);
		coordinates.text = Game.Instance.Kingdoms.GetDisplayCoordinatesWithKingdomString(wonder.GridPosition);
	}

	public void Attack()
	{
		MilitaryManager.ShowAttackWindow();
	}

	public void Scout()
	{
		MilitaryManager.StartScout();
	}

	public void Reinforce()
	{
		GameManager.Instance.uiModals.reinforceStatusModal.ShowReinforceModal(GameManager.Instance.activeKingdomTile.GetGridPosition());
	}

	public void ShowReinforcements()
	{
		UIModal.Instance.HideAll();
		UIWindow.Show(GameManager.Instance.uiWindows.uiWonderReinforcementsView);
	}
}
