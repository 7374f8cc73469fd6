/*
 * OnEnable resolves the target castle and kingdom and subscribes ListTitles to title updates. It
 * draws the titles already in Game.WonderTitles at once, then requests fresh ones. ListTitles
 * rebuilds the grid on each update. A successful assignment requests the titles again so the list
 * redraws, and a failed one shows a retry notification.
 */
using System.Collections.Generic;
using UnityEngine;

// The wonder's titles view (uiWindows.uiWonderAssignTitlesView): one row a kingdom title with its holder; a tap gives the title to the owner of the castle tile the view was opened from.
public class UIWonderAssignTitlesView : MonoBehaviour
{
	public UILabel targetName;
	public UIGrid grid;
	public GameObject rowPrefab;

	private CastleCacheResource m_Target;
	private int m_KingdomId;

	private void OnEnable()
	{
		WorldTile tile = GameManager.Instance.activeKingdomTile;
		m_Target = tile == null ? null : tile.cacheResource as CastleCacheResource;
		targetName.text = m_Target == null ? string.Empty : m_Target.OwnerName;
		// Without a castle target the view lists the player's own kingdom, and taps do nothing
		// because Assign needs a target.
		m_KingdomId = m_Target == null ? Game.Instance.User.KingdomId : Game.Instance.Kingdoms.GetRealKingdomId(m_Target.GridPosition);
		GameManager.UpdateWonderTitles += ListTitles;
		ListTitles();
		GameManager.Instance.GetWonderTitles(m_KingdomId);
	}

	private void OnDisable()
	{
		GameManager.UpdateWonderTitles -= ListTitles;
	}

	private void ListTitles()
	{
		Utils.ClearChildren(grid.transform);
		foreach (KeyValuePair<uint, WonderTitle> title in Game.WonderTitles)
		{
			GameObject row = NGUITools.AddChild(grid.gameObject, rowPrefab);
			row.name = title.Key.ToString();
			row.GetComponent<UILabel>().text = title.Value.Name + (string.IsNullOrEmpty(title.Value.OwnerName) ? string.Empty : ": " + title.Value.OwnerName);
			// Copied into a local so each row's lambda keeps its own title id.
			int titleId = (int)title.Key;
			EventDelegate.Set(row.GetComponent<UIButton>().onClick, () => Assign(titleId));
		}
		grid.Reposition();
	}

	private void Assign(int titleId)
	{
		if (m_Target == null)
		{
			return;
		}
		GameManager.Instance.AssignTitle(m_KingdomId, m_Target.OwnerID, titleId, success =>
		{
			if (success)
			{
				GameManager.Instance.GetWonderTitles(m_KingdomId);
			}
			else
			{
				UINotification.Instance.Show(I2.Loc.ScriptLocalization.ActionNotCompleted, I2.Loc.ScriptLocalization.PleaseTryAgainLater, "error_icon");
			}
		});
	}
}
