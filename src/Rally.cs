/*
 * A rally built from a server node. Both constructors go through Read, which overwrites only what
 * the node carries. This lets a partial update, built on an earlier rally, keep that rally's
 * values. The owner id doubles as the rally id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using SimpleJson;

// Rally node: {"owner": {"id" (also the rally id), "allianceId"}, "target": {"id", "name", "allianceAcronym", "x", "y"},
// "members": [RallyMember node], "minutes", "createdAt" (ISO), "hasHero", "waitingForMembers"}.
public class Rally
{
	public class RallyOwner
	{
		public uint ID;
		public int AllianceId;
	}

	public class RallyTarget
	{
		public uint ID;
		public string Name;
		public string AllianceAcronym;
		public Vector2 Coordinates;

		public Vector2 DisplayCoordinates
		{
			get { return Game.Instance.Kingdoms.GetDisplayGridPosition(Coordinates); }
		}
	}

	public Rally(JSONNode rally)
	{
		Owner = new RallyOwner();
		Target = new RallyTarget();
		Members = new Dictionary<uint, RallyMember>();
		Read(rally);
	}

	public Rally(Rally previous, JSONNode rally)
	{
		// Owner and Target are the same objects as in the earlier rally, so Read changes both
		// rallies. Members gets a new dictionary only when the node has a members array.
		Owner = previous.Owner;
		Target = previous.Target;
		Members = previous.Members;
		InitTime = previous.InitTime;
		Minutes = previous.Minutes;
		HasHero = previous.HasHero;
		CountsAsMarch = previous.CountsAsMarch;
		Read(rally);
	}

	private void Read(JSONNode rally)
	{
		object obj;
		if (rally.TryGetValue("owner", out obj) && obj != null)
		{
			JSONNode owner = (JSONNode)obj;
			Owner.ID = ConvertJson.ToUInt32(owner.GetValue("id"));
			Owner.AllianceId = ConvertJson.ToInt32(owner.GetValue("allianceId"));
		}
		if (rally.TryGetValue("target", out obj) && obj != null)
		{
			JSONNode target = (JSONNode)obj;
			Target.ID = ConvertJson.ToUInt32(target.GetValue("id"));
			Target.Name = ConvertJson.ToString(target.GetValue("name"));
			Target.AllianceAcronym = ConvertJson.ToString(target.GetValue("allianceAcronym"));
			Target.Coordinates = new Vector2(ConvertJson.ToInt32(target.GetValue("x")), ConvertJson.ToInt32(target.GetValue("y")));
		}
		// A members array replaces the whole dictionary: members absent from the array are
		// dropped, and for a duplicate id the last entry wins.
		if (rally.TryGetValue("members", out obj) && obj is JSONArray)
		{
			Members = new Dictionary<uint, RallyMember>();
			foreach (JSONNode memberNode in (JSONArray)obj)
			{
				RallyMember member = new RallyMember(memberNode);
				Members[member.ID] = member;
			}
		}
		if (rally.TryGetValue("minutes", out obj))
			Minutes = ConvertJson.ToInt32(obj);
		DateTime createdAt;
		// Only a UTC stamp in exactly this format, milliseconds included, is accepted; anything
		// else leaves InitTime unchanged.
		if (rally.TryGetValue("createdAt", out obj) && DateTime.TryParseExact(ConvertJson.ToString(obj), "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out createdAt))
			InitTime = createdAt;
		if (rally.TryGetValue("hasHero", out obj))
			HasHero = ConvertJson.ToBoolean(obj);
		// Unlike the other fields, this is reset on every read, so an absent key means false.
		WaitingForMembers = rally.TryGetValue("waitingForMembers", out obj) && ConvertJson.ToBoolean(obj);
	}

	public uint ID
	{
		get { return Owner.ID; }
	}

	public RallyOwner Owner { get; private set; }

	public RallyTarget Target { get; private set; }

	public Dictionary<uint, RallyMember> Members { get; private set; }

	public int Minutes { get; private set; }

	public DateTime InitTime { get; private set; }

	public DateTime StartTime
	{
		// E.g. created at 12:00:00 with 5 minutes gives 12:05:00.
		get { return InitTime.AddMinutes(Minutes); }
	}

	public bool HasHero { get; private set; }

	public bool WaitingForMembers { get; private set; }

	public bool CountsAsMarch { get; set; }

	public bool IsOffensive
	{
		get { return Game.Instance.User != null && Owner.AllianceId == Game.Instance.User.AllianceId; }
	}

	public long TroopsRallied
	{
		get
		{
			long troops = 0;
			foreach (RallyMember member in Members.Values)
			{
				// Removed members do not count.
				if (!member.IsRemoved)
					troops += member.Troops;
			}
			return troops;
		}
	}
}
