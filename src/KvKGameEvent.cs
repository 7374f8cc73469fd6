/*
 * Builds a kingdom-versus-kingdom event from JSON on top of GameEvent. It works out which of the
 * two listed kingdoms belongs to the current user and attaches optional solo and alliance scoring
 * components with their prize tables. The static helpers find the first KVK event in the game's
 * event list and compare a kingdom id against its stored pair.
 */
using UnityEngine;
using SimpleJson;
using System.Linq;

public class KvKGameEvent : GameEvent
{
	public KvKGameEvent(JSONNode json) : base(json)
	{
		GameEventType = EventType.KVKEvent;

		// Only the first two entries of the kingdoms array are read.
		int participatingKingdom1 = ConvertJson.ToInt32(((JSONNode)(JSONArray)json.GetValue("kingdoms"))[0]);
		int participatingKingdom2 = ConvertJson.ToInt32(((JSONNode)(JSONArray)json.GetValue("kingdoms"))[1]);

		int realId1 = Game.Instance.Kingdoms.GetDisplayKingdomId(participatingKingdom1);
		int realId2 = Game.Instance.Kingdoms.GetDisplayKingdomId(participatingKingdom1);

		// The first kingdom counts as the user's kingdom when its display id matches the user's
		// own display kingdom. In every other case, the second kingdom is taken as the user's
		// kingdom.
		if (Game.Instance.User.MyOrOriginalDisplayKingdom == Game.Instance.Kingdoms.GetDisplayKingdomId(participatingKingdom1))
		{
			MyKingdom = participatingKingdom1;
			OtherKingdom = participatingKingdom2;
		}
		else
		{
			MyKingdom = participatingKingdom2;
			OtherKingdom = participatingKingdom1;
		}

		// Solo and alliance parts are each optional. Solo uses a top-100 prize table and alliance
		// a top-10 one. The Participation properties report whether each part was present.
		if (json.ContainsKey("solo"))
		{
			SoloDetails = new GameEventComponent((JSONNode)json.GetValue("solo"));
			SoloDetails.AddTopPrizes("prizesTop100");
			SoloDetails.AddRewards("prizes");
		}

		if (json.ContainsKey("alliance"))
		{
			AllianceDetails = new GameEventComponent((JSONNode)json.GetValue("alliance"));
			AllianceDetails.AddTopPrizes("prizesTop10");
			AllianceDetails.AddRewards("prizes");
		}
	}

	public GameEventComponent SoloDetails {get; private set;}
	public GameEventComponent AllianceDetails {get; private set;}

	public int MyKingdom {get; private set;}
	public int OtherKingdom {get; private set;}

	/// <summary>
	/// Null checks are needed because either component may be absent.
	/// </summary>
	public override void ResetPoints ()
	{
		if (SoloDetails != null) { SoloDetails.Points = 0; }
		if (AllianceDetails != null) { AllianceDetails.Points = 0; }
	}

	public static bool IsOutlander(int realKingdomId)
	{
		bool toReturn = false;

		// Only the first KVK event in the list is checked. If there is none, the result is false.
		var eventKvk = Game.Instance.GameEvents.FirstOrDefault (x => x.GameEventType == EventType.KVKEvent);

		if (eventKvk != null) 
		{
			// Returns true when the given id matches the opposing kingdom.
			toReturn = (eventKvk as KvKGameEvent).OtherKingdom == realKingdomId;
		}

		return toReturn;
	}

	public static bool IsInvolvedInKvK(int realKingdomId)
	{
		bool toReturn = false;
		
		var eventKvk = Game.Instance.GameEvents.FirstOrDefault (x => x.GameEventType == EventType.KVKEvent);
		
		if (eventKvk != null) 
		{
			toReturn =  (eventKvk as KvKGameEvent).OtherKingdom == realKingdomId || (eventKvk as KvKGameEvent).MyKingdom == realKingdomId;
		}

		return toReturn;
	}

	public bool SoloParticipation { get { return SoloDetails != null; } }
	public bool AllianceParticipation { get { return AllianceDetails != null; } }
}
