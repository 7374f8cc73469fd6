/*
 * Models live game events parsed from JSON. GameEvent holds the dates, type, difficulty and point
 * requirements. AllianceGameEvent adds a GameEventComponent with the alliance's points, top prizes
 * and reward tiers. GameEventComponent keeps its source JSON, so AddTopPrizes and AddRewards can
 * be called after construction with the key to read. GameEventPrize parses one reward tier into
 * items or gifts.
 */
using System;
using SimpleJson;
using System.Collections.Generic;
using System.Globalization;

public class GameEvent
{
	/// <summary>
	/// Maps each point-earning action key to its point value, filled once in the constructor from
	/// howToEarnPoints.
	/// </summary>
	private Dictionary<string, int> m_Requirements = new Dictionary<string, int>();
	public enum EventType
	{
		None,
		UserEvent,
		AllianceEvent,
		KVKEvent
	}

	public GameEvent()
	{

	}

	public GameEvent(JSONNode json)
	{
		// Both dates must match the exact millisecond format shown below and are read as UTC. Any
		// other shape leaves the property at DateTime.MinValue.
		string startAt = ConvertJson.ToString(json.GetValue("startAt"));
		string finishAt = ConvertJson.ToString(json.GetValue("finishAt"));
		DateTime finishDate;
		//"2015-01-01T00:00:00.933Z"
		if(DateTime.TryParseExact(finishAt, "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out finishDate))
		{
			FinishDate = finishDate;
		}
		
		// The finishDate local is reused as the output for the start date. It reaches StartDate
		// only when this parse succeeds.
		if(DateTime.TryParseExact(startAt, "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out finishDate))
		{
			StartDate = finishDate;
		}

		Type = ConvertJson.ToString(json.GetValue("type"));
		Title = GetEventTitle(Type);
		Difficulty = ConvertJson.ToString(json.GetValue("difficulty"));
		DifficultyTitle = GetEventDifficulty(Difficulty);
		// howToEarnPoints must be present, because its child nodes are always enumerated.
		JSONNode requirements = (JSONNode) json.GetValue("howToEarnPoints");
		IEnumerator<KeyValuePair<string, JSONNode>> it = requirements.NodesWithKeys.GetEnumerator();
		while(it.MoveNext())
		{
			Requirements.Add(ConvertJson.ToString(it.Current.Key), ConvertJson.ToInt32(it.Current.Value));
		}
	}

	public Dictionary<string, int> Requirements { get{ return m_Requirements; } }

	public DateTime StartDate{ get; private set;}

	public DateTime FinishDate{ get; private set;}
	
	public string Type{ get; private set;}
	
	public string Difficulty{ get; private set;}

	/// <summary>
	/// Set only by subclasses, so a plain GameEvent reports None, the enum default.
	/// </summary>
	public EventType GameEventType{ get; protected set; }

	public string DifficultyTitle{ get; private set; }

	public string Title{ get; private set; }

	/// <summary>
	/// The base AddTopPrizes, AddRewards and ResetPoints do nothing; they exist for subclasses to
	/// override.
	/// </summary>
	internal virtual void AddTopPrizes(JSONNode json)
	{
	}

	internal virtual void AddRewards(JSONNode json)
	{
	}

	/// <summary>
	/// Unknown types fall back to the generic challenge title rather than an empty string.
	/// </summary>
	private string GetEventTitle(string eventType)
	{
		switch(eventType)
		{
		case "train":
			return I2.Loc.ScriptLocalization.EventNameTrain;
		case "killTroops":
			return I2.Loc.ScriptLocalization.EventNameKill;
		case "gatherResources":
			return I2.Loc.ScriptLocalization.EventNameGather;
		case "research":
			return I2.Loc.ScriptLocalization.EventNameResearch;
		case "build":
			return I2.Loc.ScriptLocalization.EventNameBuild;
		default:
			return I2.Loc.ScriptLocalization.EventNameChallenge;
		}
	}

	/// <summary>
	/// The localized difficulty name replaces the {DIFFICULTY} placeholder in the EventsDifficulty
	/// template. An unrecognized value yields an empty string.
	/// </summary>
	private string GetEventDifficulty(string eventDifficulty)
	{
		switch(eventDifficulty)
		{
		case "easy":
			return I2.Loc.ScriptLocalization.EventsDifficulty.Replace("{DIFFICULTY}", I2.Loc.ScriptLocalization.EventsDifficultyEasy);
		case "normal":
			return I2.Loc.ScriptLocalization.EventsDifficulty.Replace("{DIFFICULTY}", I2.Loc.ScriptLocalization.EventsDifficultyNormal);
		case "hard":
			return I2.Loc.ScriptLocalization.EventsDifficulty.Replace("{DIFFICULTY}", I2.Loc.ScriptLocalization.EventsDifficultyHard);
		case "impossible":
			return I2.Loc.ScriptLocalization.EventsDifficulty.Replace("{DIFFICULTY}", I2.Loc.ScriptLocalization.EventsDifficultyImpossible);
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Exact, case-sensitive comparison with the killTroops type key.
	/// </summary>
	public bool IsKillEvent()
	{
		return Type == "killTroops";
	}

	public virtual void ResetPoints()
	{

	}
}

public class AllianceGameEvent : GameEvent
{
	/// <summary>
	/// Base parsing runs first. The details then read top prizes from prizesTop10 and reward tiers
	/// from prizes, in that order.
	/// </summary>
	public AllianceGameEvent(JSONNode json) : base(json)
	{
		GameEventType = EventType.AllianceEvent;
		Details = new GameEventComponent(json);
		Details.AddTopPrizes("prizesTop10");
		Details.AddRewards("prizes");
	}

	public GameEventComponent Details{ get; private set; }

	/// <summary>
	/// Clears only the alliance points held in Details. Dates, requirements and prizes stay
	/// unchanged.
	/// </summary>
	public override void ResetPoints()
	{
		Details.Points = 0;
	}
}

public class GameEventComponent
{
	/// <summary>
	/// The node passed to the constructor, kept so the Add methods can read keys later. The
	/// parameterless constructor leaves it null, along with TopPrizes and Rewards.
	/// </summary>
	private JSONNode componentjson;

	public GameEventComponent()
	{
		
	}

	public GameEventComponent(JSONNode json)
	{
		componentjson = json;
		// Both collections start empty and are filled only by AddTopPrizes and AddRewards.
		Points = ConvertJson.ToInt64(json.GetValue("points"));
		TopPrizes = new Dictionary<string, JSONArray>();
		Rewards = new List<GameEventPrize>();
	}

	public long Points{ get; set; }

	public Dictionary<string, JSONArray> TopPrizes{ get; private set; }

	public List<GameEventPrize> Rewards{ get; private set; }

    
	/// <summary>
	/// A missing key adds nothing. Each child becomes a key-to-array entry, and its value must be
	/// an array or the cast throws. Calling twice with the same key throws on the duplicate
	/// Dictionary key.
	/// </summary>
	public void AddTopPrizes(string keyString)
	{
		object topPrizes;
		if(componentjson.TryGetValue(keyString, out topPrizes))
		{
			IEnumerator<KeyValuePair<string, JSONNode>> it = ((JSONNode)topPrizes).NodesWithKeys.GetEnumerator();
			while(it.MoveNext())
			{
				TopPrizes.Add(ConvertJson.ToString(it.Current.Key), (JSONArray)it.Current.Value);
			}
		}
	}

	/// <summary>
	/// Unlike AddTopPrizes, this needs the key to exist and hold an object. Each child becomes one
	/// GameEventPrize, appended in enumeration order, so calling again appends the same tiers a
	/// second time.
	/// </summary>
	public void AddRewards(string keyString)
	{
		JSONNode rewards = (JSONNode) componentjson.GetValue(keyString);
		IEnumerator<KeyValuePair<string, JSONNode>> it = rewards.NodesWithKeys.GetEnumerator();
		while(it.MoveNext()){
			Rewards.Add(new GameEventPrize((JSONNode)it.Current.Value));
		}
	}
}

public class GameEventPrize
{
	public enum EventPrizeType
	{
		Item,
		Gift
	}

	public GameEventPrize()
	{
	}

	/// <summary>
	/// items wins over gifts when both exist. With neither, PrizeType stays Item (the enum default)
	/// and Items stays null.
	/// </summary>
	public GameEventPrize(JSONNode json)
	{
		PointsNeeded = ConvertJson.ToInt64(json.GetValue("pointsNeeded"));
		object items;
		if(json.TryGetValue("items", out items))
		{
			PrizeType = EventPrizeType.Item;
			Items = (JSONArray) json.GetValue("items");
		}
		else if(json.TryGetValue("gifts", out items))
		{
			PrizeType = EventPrizeType.Gift;
			Items = (JSONArray) json.GetValue("gifts");
		}
	}

	public EventPrizeType PrizeType{ get; private set; }

	public long PointsNeeded{ get; private set; }
	
	public JSONArray Items{ get; private set; }
}
