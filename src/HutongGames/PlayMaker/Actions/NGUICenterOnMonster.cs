/*
 * Playmaker action that looks up the tile at the stored closest low-level monster position and
 * stores it back on Game. If it is a level-1 monster, it centres the map there and sends
 * CenterFinished; otherwise it sends GoToStep20.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	
	public class NGUICenterOnMonster : FsmStateAction
	{
		UIWidget centerObject;
		public FsmEvent CenterFinished;
		public FsmEvent GoToStep20;

		public override void OnEnter()
		{
			Game.Instance.ClosestLowLevelMonster = KingdomGridHandler.Instance.GetWorldTile(Game.Instance.ClosestLowLevelMonsterPosition);
			if(Game.Instance.ClosestLowLevelMonster != null && Game.Instance.ClosestLowLevelMonster.IsMonster() && Game.Instance.ClosestLowLevelMonster.GetLevel() == 1){
				KingdomGridHandler.Instance.CenterGridPosition(Game.Instance.ClosestLowLevelMonster.GetGridPosition());
				Fsm.Event(CenterFinished);
			}else{
				Fsm.Event(GoToStep20);
			}
		}
		
	}
}
