// Stand-in for the game server: the route handlers. Routes not listed here answer {"code":500}.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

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
				}
				return m_Routes;
			}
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
