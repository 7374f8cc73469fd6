/*
 * Shows a troop's name and the kinds it is strong and weak against in a modal. Names are joined
 * with no separator, and a type missing from either table leaves that label empty.
 */
using UnityEngine;

public class UITroopStatsModal : MonoBehaviour
{
	public UILabel troopName;
	public UILabel strongAgainst;
	public UILabel weakAgainst;

	public void Show(Troop troop)
	{
		int type = (int)troop.Type;
		string[] strong;
		string[] weak;
		troopName.text = troop.Name;
		strongAgainst.text = Game.Instance.TroopStrongAgainst.TryGetValue(type, out strong) ? string.Concat(strong) : string.Empty;
		weakAgainst.text = Game.Instance.TroopWeakAgainst.TryGetValue(type, out weak) ? string.Concat(weak) : string.Empty;
		UIModal.Instance.Show(gameObject, 0f, true);
	}
}
