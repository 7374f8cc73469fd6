/*
 * Decides whether a boost item may be used; only the peace shield has conditions, and any other
 * boost returns true.
 */
using UnityEngine;
using System.Linq;

public class UseItemConditions : MonoBehaviour 
{
	public static bool CanUseBoost(ItemBoost item)
	{
		if (item.IsPeaceShield())
		{
			// Sums marches of the eight listed types, active reinforcements and rally start
			// timers. For example, a single scouting march makes the sum 1, which refuses the
			// shield and shows a modal.
			int num = 0;
			num += GameManager.Instance.PlayerMarchesInfo.Where(x => x.MarchType == March.Type.Attack || x.MarchType == March.Type.Scout || x.MarchType == March.Type.ReturningAttack || x.MarchType == March.Type.ScoutReturn || x.MarchType == March.Type.Reinforce || x.MarchType == March.Type.ReturningReinforce || x.MarchType == March.Type.RallyJoin || x.MarchType == March.Type.Rally).ToList().Count;
			num += Game.Instance.ActiveReinforcements.Count;
			num += Game.Instance.StartRallyTimers.Count;
			if (num > 0)
			{
				GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.ItemPeaceShield, string.Empty, I2.Loc.ScriptLocalization.ItemPeaceShieldMarchesActive, true);
				return false;
			}
			// The shield is also refused when the player holds any wonder title whose value is 1.
			if (Game.Instance.User.MyWonderTitles.Any(x => x.Value == 1))
			{
				GameManager.Instance.ShowGeneralModal(I2.Loc.ScriptLocalization.ItemPeaceShield, string.Empty, I2.Loc.ScriptLocalization.ErrorWonderKingCannotShield, true);
				return false;
			}
		}
		return true;
	}
}
