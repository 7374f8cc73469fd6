/*
 * Playmaker action that branches the troop-training steps. It skips them when the user has more
 * than the needed troops of a tier and type, or has already attacked a monster. Otherwise it goes
 * to the free speed-up step if a training timer is running, else to the next step.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	public class OnBoardingCheckIfHasTroops : FsmStateAction
	{
		public FsmEvent GoToNextStep;
		public FsmEvent GoToFreeStep;
		public FsmEvent SkipTrainingSteps;
		public int troopTier;
		public int troopType;
		public int troopsNeeded;
		public override void OnEnter () 
		{
			// The comparison is strict: troopsNeeded 5 with exactly 5 troops does not skip.
			if (GetTroopsFromJson(Game.Instance.UserTroops, (uint)troopTier, (uint)troopType) > troopsNeeded
				|| PlayerPrefs.HasKey("OnboardingMonsterAttacked")) {
				Fsm.Event(SkipTrainingSteps);
			} else {
				TrainTroopsTimer t = Game.Instance.TrainTimer;
				if(t != null){
					Fsm.Event(GoToFreeStep);
				}else{
					Fsm.Event(GoToNextStep);
				}
			}
		}
		/// <summary>
		/// Reads json[tier][type] using the numbers as string keys. Returns 0 when either key is
		/// missing, so an unknown tier or type counts as no troops.
		/// </summary>
		int GetTroopsFromJson(SimpleJson.JSONNode json, uint tier, uint type) {
			SimpleJson.JSONNode tierNode;
			object dummyObject;
			if (json.TryGetValue(tier.ToString(), out dummyObject)) {
				tierNode = dummyObject as SimpleJson.JSONNode;
				if (tierNode.TryGetValue(type.ToString(), out dummyObject)) {
					int troops = ConvertJson.ToInt32(dummyObject);
					return troops;
				}
			}
			return 0;
		}
	}
}
