// Stand-in for the game server: gate and connector listeners, players in memory, the login and init routes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	public class Player
	{
		public int Id;
		public string Name;
		public string DeviceId;
		public string Email;
		public string Password;
		public string FacebookId;
		public string GooglePlayId;
		public JsonObject User;
		public JsonObject State;
		public JsonObject Data;
		public Session Session;
	}

	public partial class Server
	{
		private readonly object m_Lock = new object();
		private readonly List<Player> m_Players = new List<Player>();
		private readonly List<Session> m_Sessions = new List<Session>();
		private TcpListener m_Gate;
		private TcpListener m_Connector;
		private JsonObject m_Data;
		private string m_Config;
		private string m_ConfigMd5;
		private int m_NextId = 1001;

		public Server(int gatePort = 3014, int connectorPort = 3015, string dataPath = null)
		{
			GatePort = gatePort;
			ConnectorPort = connectorPort;
			DataPath = dataPath ?? Path.Combine(AppContext.BaseDirectory, "data.json");
			HeartbeatSeconds = 5;
			Log = Console.WriteLine;
		}

		public int GatePort { get; private set; }
		public int ConnectorPort { get; private set; }
		public string DataPath { get; private set; }
		public int HeartbeatSeconds { get; set; }
		public Action<string> Log { get; set; }

		public void Start()
		{
			m_Data = (JsonObject)JsonNode.Parse(File.ReadAllText(DataPath));
			m_Config = m_Data["config"].ToJsonString();
			m_ConfigMd5 = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(m_Config))).ToLowerInvariant();
			m_Gate = new TcpListener(IPAddress.Loopback, GatePort);
			m_Gate.Start();
			GatePort = ((IPEndPoint)m_Gate.LocalEndpoint).Port;
			m_Connector = new TcpListener(IPAddress.Loopback, ConnectorPort);
			m_Connector.Start();
			ConnectorPort = ((IPEndPoint)m_Connector.LocalEndpoint).Port;
			StartAccepting(m_Gate, true);
			StartAccepting(m_Connector, false);
			Log("game server: gate 127.0.0.1:" + GatePort + ", connector 127.0.0.1:" + ConnectorPort);
		}

		public void Stop()
		{
			m_Gate.Stop();
			m_Connector.Stop();
			List<Session> sessions;
			lock (m_Lock)
			{
				sessions = new List<Session>(m_Sessions);
			}
			foreach (Session s in sessions)
			{
				s.Close();
			}
		}

		private void StartAccepting(TcpListener listener, bool isGate)
		{
			Thread t = new Thread(delegate ()
			{
				try
				{
					while (true)
					{
						TcpClient tcp = listener.AcceptTcpClient();
						Session s = new Session(this, tcp, isGate);
						lock (m_Lock)
						{
							m_Sessions.Add(s);
						}
						s.Run();
					}
				}
				catch (Exception)
				{
				}
			});
			t.IsBackground = true;
			t.Start();
		}

		internal void OnClosed(Session s)
		{
			lock (m_Lock)
			{
				m_Sessions.Remove(s);
				if (s.Player != null && s.Player.Session == s)
				{
					s.Player.Session = null;
				}
			}
		}

		// "all", a player id, a player name or an account email.
		public int Kick(string who)
		{
			List<Session> toKick = new List<Session>();
			lock (m_Lock)
			{
				foreach (Player p in m_Players)
				{
					if (p.Session != null && (who == "all" || who == p.Id.ToString() || who == p.Name || who == p.Email))
					{
						toKick.Add(p.Session);
					}
				}
			}
			foreach (Session s in toKick)
			{
				Log("kick " + s.Player.Id + " (" + s.Player.Name + ")");
				s.Kick("kick");
			}
			return toKick.Count;
		}

		public Player FindPlayer(int id)
		{
			lock (m_Lock)
			{
				return m_Players.Find(p => p.Id == id);
			}
		}

		public List<Player> Players
		{
			get
			{
				lock (m_Lock)
				{
					return new List<Player>(m_Players);
				}
			}
		}

		public void Push(Player player, string route, JsonNode body)
		{
			Session s = player.Session;
			if (s != null)
			{
				s.Push(route, body);
			}
		}

		internal JsonNode Handle(Session s, string route, JsonObject msg)
		{
			JsonObject reply;
			try
			{
				reply = Dispatch(s, route, msg);
			}
			catch (Exception e)
			{
				Log("error in " + route + ": " + e.Message);
				reply = Error(e.Message);
			}
			string who = s.Player != null ? " [" + s.Player.Id + "]" : string.Empty;
			Log(route + who + " -> " + (reply["code"] != null ? reply["code"].ToJsonString() : "?"));
			return reply;
		}

		internal void AfterReply(Session s, string route)
		{
			if (route == "city.cityHandler.postInitGame" && s.Player != null)
			{
				PushInitialState(s.Player);
			}
		}

		private static JsonObject Ok()
		{
			JsonObject o = new JsonObject();
			o["code"] = 200;
			return o;
		}

		private static JsonObject Error(string message = null, int code = 500)
		{
			JsonObject o = new JsonObject();
			o["code"] = code;
			if (message != null)
			{
				o["errorMessage"] = message;
			}
			return o;
		}

		private static string Str(JsonObject msg, string key)
		{
			JsonNode n = msg[key];
			return n == null ? null : (n is JsonValue ? n.ToString() : n.ToJsonString());
		}

		private JsonObject Dispatch(Session s, string route, JsonObject msg)
		{
			if (route == "gate.gateHandler.queryEntry")
			{
				if (GateCode != 0)
				{
					return Error(null, GateCode);
				}
				JsonObject o = Ok();
				o["host"] = "127.0.0.1";
				o["port"] = ConnectorPort;
				return o;
			}
			if (s.IsGate)
			{
				return Error("connector route on the gate");
			}
			if (route == "connector.entryHandler.entry")
			{
				return Entry(s, msg);
			}
			Player p = s.Player;
			if (p == null && route == "connector.accountHandler.resetPassword")
			{
				return ResetPassword(null, msg);
			}
			if (p == null)
			{
				return Error("not logged in");
			}
			JsonObject reply;
			if (Routes.TryGetValue(route, out Func<Player, JsonObject, JsonObject> handler))
			{
				lock (p)
				{
					reply = handler(p, msg);
				}
				return reply;
			}
			return Error("not implemented");
		}

		private JsonObject Entry(Session s, JsonObject msg)
		{
			string loginType = Str(msg, "loginType");
			string device = Str(msg, "newUid");
			if (string.IsNullOrEmpty(device))
			{
				device = Str(msg, "deviceUniqueIdentifier");
			}
			Player p = null;
			Session old = null;
			lock (m_Lock)
			{
				if (loginType == "email")
				{
					string email = Str(msg, "email");
					p = m_Players.Find(x => x.Email != null && string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase));
					if (p == null || p.Password != Str(msg, "password"))
					{
						return Error("invalid credentials", 1003);
					}
				}
				else if (loginType == "facebook" || loginType == "googlePlay")
				{
					string loginId = Str(msg, "loginId");
					if (string.IsNullOrEmpty(loginId))
					{
						return Error("missing loginId", 1004);
					}
					bool fb = loginType == "facebook";
					p = m_Players.Find(x => (fb ? x.FacebookId : x.GooglePlayId) == loginId);
					if (p == null)
					{
						p = NewPlayer(device);
						if (fb)
						{
							p.FacebookId = loginId;
							p.Data["fbUserId"] = loginId;
						}
						else
						{
							p.GooglePlayId = loginId;
							p.Data["gpUserId"] = loginId;
						}
					}
				}
				else if (Str(msg, "startNewAccount") == "true")
				{
					foreach (Player x in m_Players)
					{
						if (x.DeviceId == device)
						{
							x.DeviceId = null;
						}
					}
					p = NewPlayer(device);
				}
				else
				{
					if (string.IsNullOrEmpty(device))
					{
						return Error("missing newUid");
					}
					p = m_Players.Find(x => x.DeviceId == device);
					if (p == null && IsSignedOut(device))
					{
						return Error("sign in", 1004);
					}
					p = p ?? NewPlayer(device);
				}
				BindDevice(p, device);
				if (p.Session != null && p.Session != s)
				{
					old = p.Session;
				}
				p.Session = s;
				s.Player = p;
			}
			if (old != null)
			{
				Log("kick " + p.Id + " (second login)");
				old.Kick("second login");
			}
			JsonObject o = Ok();
			o["user"] = p.User.DeepClone();
			return o;
		}

		private Player NewPlayer(string device)
		{
			Player p = new Player();
			p.Id = m_NextId++;
			p.Name = "Lord" + p.Id;
			p.DeviceId = device;
			p.User = (JsonObject)m_Data["user"].DeepClone();
			p.User["id"] = p.Id;
			p.User["name"] = p.Name;
			p.User["x"] = 100 + p.Id % 300;
			p.User["y"] = 100 + p.Id * 7 % 300;
			p.User["createdAt"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
			p.Data = (JsonObject)m_Data["player"].DeepClone();
			p.Data["createdAt"] = p.User["createdAt"].DeepClone();
			if (p.Data["stamina"] is JsonObject stamina)
			{
				stamina["updatedAt"] = p.User["createdAt"].DeepClone();
			}
			p.State = (JsonObject)m_Data["state"].DeepClone();
			m_Players.Add(p);
			Log("new player " + p.Id + " (" + p.Name + ")");
			return p;
		}

		private JsonObject InitGame(Player p, JsonObject msg)
		{
			JsonObject o = Ok();
			o["configMd5"] = m_ConfigMd5;
			o["config"] = JsonNode.Parse(m_Config);
			o["player"] = p.Data.DeepClone();
			o["device"] = (p.State["device"] ?? m_Data["device"]).DeepClone();
			o["landmarks"] = new JsonObject();
			o["storePacks"] = new JsonObject();
			return o;
		}

		// The HUD's state, which the client gets only by pushes.
		private void PushInitialState(Player p)
		{
			JsonObject st;
			lock (p)
			{
				st = (JsonObject)p.State.DeepClone();
			}
			Push(p, "onRefreshResources", st["resources"].DeepClone());
			Push(p, "onRefreshTroops", Wrap("troops", st["troops"]));
			Push(p, "onRefreshTroopsInjured", Wrap("troopsInjured", st["troopsInjured"]));
			Push(p, "onRefreshBuildingsCapacities", st["buildingsCapacities"].DeepClone());
			Push(p, "onRefreshResearches", st["researches"].DeepClone());
			Push(p, "onRefreshBonuses", ItemBonuses(p));
			Push(p, "onRefreshPower", Wrap("power", p.User["power"]));
			Push(p, "onRefreshGold", Wrap("gold", p.Data["gold"]));
			Push(p, "onRefreshUnreadMessages", st["unreadMessages"].DeepClone());
			Push(p, "onRefreshQuests", Wrap("quests", st["quests"]));
		}

		private static JsonObject Wrap(string key, JsonNode value)
		{
			JsonObject o = new JsonObject();
			o[key] = value == null ? null : value.DeepClone();
			return o;
		}
	}
}
