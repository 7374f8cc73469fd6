// Stand-in for the game server: chat channels shared by every connected player, blocked players, mail (conversations, system messages) and reports.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	public partial class Server
	{
		private class ChatChannel
		{
			public List<Player> Members = new List<Player>();
			public List<JsonObject> History = new List<JsonObject>();
		}

		// A player's mail: system messages and reports are the data file's "mail" seeds, then what the game adds.
		private class MailBox
		{
			public JsonObject SystemMessages;
			public JsonArray Reports;
		}

		private readonly object m_SocialLock = new object();
		private readonly Dictionary<string, ChatChannel> m_Channels = new Dictionary<string, ChatChannel>();
		private readonly List<JsonObject> m_Conversations = new List<JsonObject>();
		private readonly Dictionary<int, MailBox> m_MailBoxes = new Dictionary<int, MailBox>();
		private int m_NextChatId = 1;
		private int m_NextMailId = 1;
		private const int ChatHistorySize = 30;

		partial void AddSocialRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes)
		{
			routes["chat.chatHandler.joinChannel"] = ChatJoinChannel;
			routes["chat.chatHandler.leaveChannel"] = ChatLeaveChannel;
			routes["chat.chatHandler.sendMessage"] = ChatSendMessage;
			routes["city.messagesHandler.blockUser"] = BlockUser;
			routes["city.messagesHandler.unblockUser"] = UnblockUser;
			routes["city.cityHandler.getInbox"] = GetInbox;
			routes["city.messagesHandler.startConversation"] = StartConversation;
			routes["city.messagesHandler.replyToConversation"] = ReplyToConversation;
			routes["city.messagesHandler.leaveConversation"] = LeaveConversation;
			routes["city.cityHandler.getReports"] = GetReports;
		}

		private static int SocialInt(JsonNode n)
		{
			int v;
			return n != null && int.TryParse(n is JsonValue ? n.ToString() : n.ToJsonString(), out v) ? v : 0;
		}

		private static string SocialNow()
		{
			return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
		}

		// Who wrote it, as chat and mail show the sender.
		private JsonObject SenderDetails(Player p)
		{
			JsonObject d = new JsonObject();
			d["id"] = p.Id;
			d["name"] = p.Name;
			d["vipLevel"] = 0;
			d["titleId"] = 0;
			d["avatarId"] = p.User["avatarId"] != null ? p.User["avatarId"].DeepClone() : 1;
			d["k"] = p.User["k"] != null ? p.User["k"].DeepClone() : 1;
			d["countryCode"] = p.User["countryCode"] != null ? p.User["countryCode"].DeepClone() : "US";
			d["side"] = p.User["side"] != null ? p.User["side"].DeepClone() : 0;
			int allianceId = SocialInt(p.User["allianceId"]);
			AllianceState a = allianceId != 0 ? FindAlliance(allianceId, null, null) : null;
			if (a != null)
			{
				d["allianceAcronym"] = a.Acronym;
			}
			return d;
		}

		private ChatChannel ChatChannelOf(string id)
		{
			ChatChannel c;
			if (!m_Channels.TryGetValue(id, out c))
			{
				c = new ChatChannel();
				m_Channels[id] = c;
				foreach (JsonNode n in m_Data["chat"] != null && m_Data["chat"][id] is JsonArray seeds ? seeds : new JsonArray())
				{
					JsonObject m = (JsonObject)n.DeepClone();
					m["id"] = m_NextChatId++;
					m["timestamp"] = SocialNow();
					c.History.Add(Wrap("message", m));
					c.History[c.History.Count - 1]["channelId"] = id;
				}
			}
			return c;
		}

		private JsonObject ChatJoinChannel(Player p, JsonObject msg)
		{
			string id = Str(msg, "channelId");
			if (string.IsNullOrEmpty(id))
			{
				return Error("channelId is required");
			}
			if (id.StartsWith("alliance_") && id != "alliance_" + SocialInt(p.User["allianceId"]))
			{
				return Error("not a member of this alliance");
			}
			JsonArray history = new JsonArray();
			lock (m_SocialLock)
			{
				ChatChannel c = ChatChannelOf(id);
				if (!c.Members.Contains(p))
				{
					c.Members.Add(p);
				}
				foreach (JsonObject m in c.History)
				{
					history.Add(m.DeepClone());
				}
			}
			JsonObject o = Ok();
			o["channelHistory"] = history;
			return o;
		}

		// A player who joins or leaves an alliance joins or leaves its channel with it.
		private void MoveAllianceChannel(Player p, int from, int to)
		{
			lock (m_SocialLock)
			{
				ChatChannelOf("alliance_" + from).Members.Remove(p);
				if (to != 0)
				{
					ChatChannel c = ChatChannelOf("alliance_" + to);
					if (!c.Members.Contains(p))
					{
						c.Members.Add(p);
					}
				}
			}
		}

		private JsonObject ChatLeaveChannel(Player p, JsonObject msg)
		{
			lock (m_SocialLock)
			{
				ChatChannelOf(Str(msg, "channelId") ?? string.Empty).Members.Remove(p);
			}
			return Ok();
		}

		// The line goes to every connected member of the channel, the sender included.
		private JsonObject ChatSendMessage(Player p, JsonObject msg)
		{
			string id = Str(msg, "channelId");
			string body = Str(msg, "body");
			if (string.IsNullOrEmpty(id) || string.IsNullOrWhiteSpace(body))
			{
				return Error("empty message");
			}
			List<Player> members;
			JsonObject line = new JsonObject();
			lock (m_SocialLock)
			{
				ChatChannel c = ChatChannelOf(id);
				if (id.StartsWith("alliance_") && id != "alliance_" + SocialInt(p.User["allianceId"]))
				{
					return Error("not a member of this alliance");
				}
				if (!c.Members.Contains(p))
				{
					c.Members.Add(p);
				}
				JsonObject m = new JsonObject();
				m["id"] = m_NextChatId++;
				m["body"] = body;
				m["timestamp"] = SocialNow();
				m["playerName"] = p.Name;
				m["playerId"] = p.Id;
				m["playerDetails"] = SenderDetails(p);
				line["channelId"] = id;
				line["message"] = m;
				c.History.Add(line);
				if (c.History.Count > ChatHistorySize)
				{
					c.History.RemoveAt(0);
				}
				members = new List<Player>(c.Members);
			}
			foreach (Player x in members)
			{
				Push(x, "onChatMessage", line.DeepClone());
			}
			return Ok();
		}

		private JsonObject BlockUser(Player p, JsonObject msg)
		{
			int id = SocialInt(msg["userId"]);
			Player other = FindPlayer(id);
			JsonObject user = new JsonObject();
			user["id"] = id;
			if (other != null && other != p)
			{
				JsonObject d = SenderDetails(other);
				user["name"] = other.Name;
				user["allianceAcronym"] = d["allianceAcronym"] != null ? d["allianceAcronym"].DeepClone() : string.Empty;
			}
			lock (m_AllianceLock)
			{
				foreach (AllianceState a in Alliances)
				{
					JsonObject bot = a.Bots.Find(x => SocialInt(x["id"]) == id);
					if (bot != null)
					{
						user["name"] = bot["name"].DeepClone();
						user["allianceAcronym"] = a.Acronym;
					}
				}
			}
			if (user["name"] == null)
			{
				return Error("no such player");
			}
			JsonArray blocked = p.Data["blockedUsers"] as JsonArray;
			if (blocked == null)
			{
				p.Data["blockedUsers"] = blocked = new JsonArray();
			}
			foreach (JsonNode b in blocked)
			{
				if (SocialInt(b["id"]) == id)
				{
					return Error("already blocked");
				}
			}
			blocked.Add(user);
			return Ok();
		}

		private JsonObject UnblockUser(Player p, JsonObject msg)
		{
			int id = SocialInt(msg["userId"]);
			JsonArray blocked = p.Data["blockedUsers"] as JsonArray;
			for (int i = 0; blocked != null && i < blocked.Count; i++)
			{
				if (SocialInt(blocked[i]["id"]) == id)
				{
					blocked.RemoveAt(i);
					return Ok();
				}
			}
			return Error("not blocked");
		}

		private bool IsBlockedBy(Player owner, int id)
		{
			foreach (JsonNode b in owner.Data["blockedUsers"] as JsonArray ?? new JsonArray())
			{
				if (SocialInt(b["id"]) == id)
				{
					return true;
				}
			}
			return false;
		}

		private MailBox MailOf(Player p)
		{
			lock (m_SocialLock)
			{
				MailBox box;
				if (!m_MailBoxes.TryGetValue(p.Id, out box))
				{
					box = new MailBox();
					JsonNode seeds = m_Data["mail"];
					box.SystemMessages = seeds != null && seeds["systemMessages"] is JsonObject s ? (JsonObject)s.DeepClone() : new JsonObject();
					box.Reports = seeds != null && seeds["reports"] is JsonArray r ? (JsonArray)r.DeepClone() : new JsonArray();
					foreach (JsonNode n in box.Reports)
					{
						n["timestamp"] = SocialNow();
					}
					m_MailBoxes[p.Id] = box;
				}
				return box;
			}
		}

		// A report the game adds (a scout, an attack, a gathering ...): the player's list and unread counter grow.
		public void AddReport(Player p, string type, JsonObject details)
		{
			MailBox box = MailOf(p);
			JsonObject r = new JsonObject();
			lock (m_SocialLock)
			{
				r["id"] = 1000 + m_NextMailId++;
				r["type"] = type;
				r["read"] = false;
				r["timestamp"] = SocialNow();
				r["details"] = details;
				box.Reports.Add(r);
			}
			SetUnread(p, "unreadReports", 1, true);
			Push(p, "onNewReport", r.DeepClone());
		}

		// Sets (or adds to) one of the three unread counters; the client gets all three.
		private void SetUnread(Player p, string key, int value, bool add)
		{
			bool mine = Monitor.TryEnter(p, 2000);
			try
			{
				JsonObject unread = p.State["unreadMessages"] as JsonObject;
				if (unread == null)
				{
					p.State["unreadMessages"] = unread = new JsonObject();
				}
				unread[key] = (add ? SocialInt(unread[key]) : 0) + value;
			}
			finally
			{
				if (mine)
				{
					Monitor.Exit(p);
				}
			}
		}

		private void PushUnread(Player p)
		{
			Push(p, "onRefreshUnreadMessages", p.State["unreadMessages"].DeepClone());
		}

		// Opening the inbox reads every conversation and system message.
		private JsonObject GetInbox(Player p, JsonObject msg)
		{
			MailBox box = MailOf(p);
			JsonObject conversations = new JsonObject();
			JsonObject system;
			lock (m_SocialLock)
			{
				foreach (JsonObject c in m_Conversations)
				{
					if (IsConversationMember(c, p.Id))
					{
						conversations[c["id"].ToString()] = c.DeepClone();
					}
				}
				system = (JsonObject)box.SystemMessages.DeepClone();
				foreach (KeyValuePair<string, JsonNode> m in box.SystemMessages)
				{
					m.Value["read"] = true;
				}
			}
			SetUnread(p, "unreadConversations", 0, false);
			SetUnread(p, "systemMessages", 0, false);
			PushUnread(p);
			JsonObject o = Ok();
			o["conversations"] = conversations;
			o["systemMessages"] = system;
			return o;
		}

		private JsonObject MailMessage(Player p, string body)
		{
			JsonObject m = new JsonObject();
			m["id"] = m_NextMailId++;
			m["body"] = body;
			m["read"] = false;
			m["timestamp"] = SocialNow();
			m["sender"] = SenderDetails(p);
			return m;
		}

		// The other members get the new message pushed and one more unread conversation.
		private void Deliver(JsonObject conversation, Player from, JsonObject message)
		{
			foreach (JsonNode id in (JsonArray)conversation["members"])
			{
				Player x = FindPlayer(SocialInt(id));
				if (x != null && x != from)
				{
					SetUnread(x, "unreadConversations", 1, true);
					Push(x, "onNewMessage", message.DeepClone());
				}
			}
		}

		private JsonObject StartConversation(Player p, JsonObject msg)
		{
			int to = SocialInt(msg["recipientId"]);
			string body = Str(msg, "body");
			Player other = FindPlayer(to);
			bool member = false;
			lock (m_AllianceLock)
			{
				foreach (AllianceState a in Alliances)
				{
					member |= a.Bots.Exists(b => SocialInt(b["id"]) == to);
				}
			}
			if ((other == null && !member) || to == p.Id || string.IsNullOrWhiteSpace(body))
			{
				return Error("no such recipient or empty message");
			}
			if (other != null && IsBlockedBy(other, p.Id))
			{
				return Error("blocked");
			}
			JsonObject c = new JsonObject();
			JsonObject m;
			lock (m_SocialLock)
			{
				c["id"] = m_NextMailId++;
				c["subject"] = string.IsNullOrEmpty(Str(msg, "subject")) ? "(no subject)" : Str(msg, "subject");
				c["allianceId"] = 0;
				c["members"] = new JsonArray(p.Id, to);
				m = MailMessage(p, body);
				c["messages"] = new JsonArray(m);
				m_Conversations.Add(c);
			}
			Deliver(c, p, m);
			return Ok();
		}

		private static bool IsConversationMember(JsonObject c, int id)
		{
			foreach (JsonNode n in (JsonArray)c["members"])
			{
				if (SocialInt(n) == id)
				{
					return true;
				}
			}
			return false;
		}

		private JsonObject FindConversation(Player p, int id)
		{
			return m_Conversations.Find(c => SocialInt(c["id"]) == id && IsConversationMember(c, p.Id));
		}

		private JsonObject ReplyToConversation(Player p, JsonObject msg)
		{
			string body = Str(msg, "body");
			JsonObject c;
			JsonObject m;
			lock (m_SocialLock)
			{
				c = FindConversation(p, SocialInt(msg["conversation_id"]));
				if (c == null || string.IsNullOrWhiteSpace(body))
				{
					return Error("no such conversation or empty message");
				}
				m = MailMessage(p, body);
				((JsonArray)c["messages"]).Add(m);
			}
			Deliver(c, p, m);
			return Ok();
		}

		private JsonObject LeaveConversation(Player p, JsonObject msg)
		{
			lock (m_SocialLock)
			{
				JsonObject c = FindConversation(p, SocialInt(msg["conversationId"]));
				if (c == null)
				{
					return Error("no such conversation");
				}
				JsonArray members = (JsonArray)c["members"];
				for (int i = members.Count - 1; i >= 0; i--)
				{
					if (SocialInt(members[i]) == p.Id)
					{
						members.RemoveAt(i);
					}
				}
			}
			return Ok();
		}

		// Opening the reports reads them all.
		private JsonObject GetReports(Player p, JsonObject msg)
		{
			MailBox box = MailOf(p);
			JsonArray reports;
			lock (m_SocialLock)
			{
				reports = (JsonArray)box.Reports.DeepClone();
				foreach (JsonNode r in box.Reports)
				{
					r["read"] = true;
				}
			}
			SetUnread(p, "unreadReports", 0, false);
			PushUnread(p);
			JsonObject o = Ok();
			o["reports"] = reports;
			return o;
		}
	}
}
