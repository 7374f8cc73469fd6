// Stand-in for the game server: the route handlers. Routes not listed here answer {"code":500}.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	public partial class Server
	{
		private Dictionary<string, Func<Player, JsonObject, JsonObject>> m_Routes;

		public Dictionary<string, Func<Player, JsonObject, JsonObject>> Routes
		{
			get
			{
				if (m_Routes == null)
				{
					m_Routes = new Dictionary<string, Func<Player, JsonObject, JsonObject>>();
					m_Routes["city.cityHandler.initGame"] = InitGame;
					m_Routes["city.cityHandler.postInitGame"] = PostInitGame;
					m_Routes["chat.chatHandler.joinChannel"] = JoinChannel;
					m_Routes["auth.authHandler.register"] = Register;
					m_Routes["auth.authHandler.logOut"] = LogOut;
					AddAccountRoutes(m_Routes);
					AddCityRoutes(m_Routes);
					AddMilitaryRoutes(m_Routes);
					AddMapRoutes(m_Routes);
					AddItemRoutes(m_Routes);
					AddStoreRoutes(m_Routes);
					AddQuestRoutes(m_Routes);
					AddAllianceRoutes(m_Routes);
					AddSocialRoutes(m_Routes);
					AddHeroRoutes(m_Routes);
					AddRewardRoutes(m_Routes);
				}
				return m_Routes;
			}
		}

		// Each job area adds its routes in a file of its own (Routes.Area.cs).
		partial void AddAccountRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes);
		partial void AddCityRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes);
		partial void AddMilitaryRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes);
		partial void AddMapRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes);
		partial void AddItemRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes);
		partial void AddStoreRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes);
		partial void AddQuestRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes);
		partial void AddAllianceRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes);
		partial void AddSocialRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes);
		partial void AddHeroRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes);
		partial void AddRewardRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes);

		// Runs the action once after the given seconds (the server's timers: builds, marches, quests ...).
		private readonly HashSet<Timer> m_Timers = new HashSet<Timer>();

		public void After(double seconds, Action action)
		{
			Timer timer = null;
			timer = new Timer(delegate (object state)
			{
				lock (m_Timers)
				{
					m_Timers.Remove(timer);
				}
				timer.Dispose();
				try
				{
					action();
				}
				catch (Exception e)
				{
					Log("error in a timer: " + e.Message);
				}
			}, null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
			lock (m_Timers)
			{
				m_Timers.Add(timer);
			}
			timer.Change(TimeSpan.FromSeconds(seconds), Timeout.InfiniteTimeSpan);
		}

		private JsonObject PostInitGame(Player p, JsonObject msg)
		{
			JsonObject o = Ok();
			o["bookmarks"] = p.Data["bookmarks"] != null ? p.Data["bookmarks"].DeepClone() : new JsonArray();
			return o;
		}

		private JsonObject JoinChannel(Player p, JsonObject msg)
		{
			JsonObject o = Ok();
			o["channelHistory"] = new JsonArray();
			return o;
		}

		private JsonObject Register(Player p, JsonObject msg)
		{
			string email = Str(msg, "email");
			string password = Str(msg, "password");
			if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
			{
				return Error("email and password are required");
			}
			lock (m_Lock)
			{
				if (m_Players.Exists(x => x != p && string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase)))
				{
					return Error("email already registered");
				}
			}
			p.Email = email;
			p.Password = password;
			p.Data["accountEmail"] = email;
			return Ok();
		}

		private JsonObject LogOut(Player p, JsonObject msg)
		{
			lock (m_Lock)
			{
				p.DeviceId = null;
			}
			return Ok();
		}
	}
}
