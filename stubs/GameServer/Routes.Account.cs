// Stand-in for the game server: accounts, profile and settings (name, avatar, side, flag, push settings, FAQ, password, Facebook and Google Play links).
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		// The gate's answer to queryEntry: 0 = normal, 2001 or 2002 = maintenance, 2003 = the client must update.
		public int GateCode { get; set; }

		public const int MaxNameLength = 12;

		partial void AddAccountRoutes(Dictionary<string, Func<Player, JsonObject, JsonObject>> routes)
		{
			routes["auth.authHandler.logOut"] = SignOut;
			routes["city.cityHandler.changePlayerName"] = ChangeName;
			routes["city.cityHandler.changePlayerAvatar"] = ChangeAvatar;
			routes["city.cityHandler.setSide"] = SetSide;
			routes["city.cityHandler.setCountryCode"] = SetCountryCode;
			routes["city.cityHandler.changePushNotificationSettings"] = ChangePushSettings;
			routes["city.cityHandler.getFaq"] = GetFaq;
			routes["connector.accountHandler.resetPassword"] = ResetPassword;
			routes["city.facebookHandler.connect"] = (p, msg) => Link(p, Str(msg, "facebookUserId"), true);
			routes["city.facebookHandler.selectAccount"] = (p, msg) => SelectAccount(p, Str(msg, "account"), true);
			routes["city.facebookHandler.disconnect"] = (p, msg) => Unlink(p, true);
			routes["city.googlePlayHandler.connect"] = (p, msg) => Link(p, Str(msg, "googlePlayUserId"), false);
			routes["city.googlePlayHandler.selectAccount"] = (p, msg) => SelectAccount(p, Str(msg, "account"), false);
			routes["city.googlePlayHandler.switchAccount"] = (p, msg) => SelectAccount(p, "googlePlay", false);
			routes["city.googlePlayHandler.disconnect"] = (p, msg) => Unlink(p, false);
			routes["city.trackingHandler.logGooglePlayServices"] = (p, msg) => Ok();
			routes["city.trackingHandler.store"] = (p, msg) => Ok();
		}

		private readonly HashSet<string> m_SignedOutDevices = new HashSet<string>();

		// Called under m_Lock: the device now plays this player's game (the last account used on a device is its game).
		private void BindDevice(Player p, string device)
		{
			if (string.IsNullOrEmpty(device))
			{
				return;
			}
			foreach (Player x in m_Players)
			{
				if (x != p && x.DeviceId == device)
				{
					x.DeviceId = null;
				}
			}
			p.DeviceId = device;
			m_SignedOutDevices.Remove(device);
		}

		private bool IsSignedOut(string device)
		{
			return m_SignedOutDevices.Contains(device);
		}

		// The device leaves the account: its next plain login is asked to sign in (1004).
		private JsonObject SignOut(Player p, JsonObject msg)
		{
			lock (m_Lock)
			{
				if (p.DeviceId != null)
				{
					m_SignedOutDevices.Add(p.DeviceId);
				}
				p.DeviceId = null;
			}
			return Ok();
		}

		private JsonObject ChangeName(Player p, JsonObject msg)
		{
			string name = (Str(msg, "name") ?? string.Empty).Trim();
			if (name.Length < 3 || name.Length > MaxNameLength)
			{
				return Error("the name must have 3 to " + MaxNameLength + " characters");
			}
			lock (m_Lock)
			{
				if (m_Players.Exists(x => x != p && string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)))
				{
					return Error("name taken");
				}
				p.Name = name;
			}
			p.User["name"] = name;
			return Ok();
		}

		private JsonObject ChangeAvatar(Player p, JsonObject msg)
		{
			int avatar;
			if (!int.TryParse(Str(msg, "avatarId"), out avatar) || avatar < 1 || avatar > 12)
			{
				return Error("unknown avatar");
			}
			p.User["avatarId"] = avatar;
			return Ok();
		}

		private JsonObject SetSide(Player p, JsonObject msg)
		{
			string side = Str(msg, "side");
			if (side != "1" && side != "2")
			{
				return Error("unknown side");
			}
			p.User["side"] = int.Parse(side);
			return Ok();
		}

		private JsonObject SetCountryCode(Player p, JsonObject msg)
		{
			string code = Str(msg, "code");
			if (string.IsNullOrEmpty(code) || code.Length != 2)
			{
				return Error("unknown country");
			}
			p.User["countryCode"] = code;
			p.Data["countryCode"] = code;
			return Ok();
		}

		// Kept per player in state.device, which initGame sends as "device".
		private JsonObject ChangePushSettings(Player p, JsonObject msg)
		{
			JsonObject changes = msg["pushNotificationSettings"] as JsonObject;
			if (changes == null)
			{
				return Error("pushNotificationSettings missing");
			}
			if (p.State["device"] == null)
			{
				p.State["device"] = m_Data["device"].DeepClone();
			}
			JsonObject settings = p.State["device"]["pushNotificationSettings"] as JsonObject;
			foreach (KeyValuePair<string, JsonNode> change in changes)
			{
				string value = change.Value == null ? null : change.Value.ToString();
				if (value != "on" && value != "off")
				{
					return Error("a setting is on or off");
				}
				settings[change.Key] = value;
			}
			return Ok();
		}

		private JsonObject GetFaq(Player p, JsonObject msg)
		{
			JsonObject o = Ok();
			o["faq"] = JsonNode.Parse("[{\"question\":\"How do I build?\",\"answer\":\"Tap an empty tile of your city.\"},"
				+ "{\"question\":\"How do I keep my progress?\",\"answer\":\"Link an email, Facebook or Google Play account.\"}]");
			return o;
		}

		private JsonObject ResetPassword(Player p, JsonObject msg)
		{
			string email = Str(msg, "email");
			Player owner;
			lock (m_Lock)
			{
				owner = string.IsNullOrEmpty(email) ? null : m_Players.Find(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase));
			}
			if (owner == null)
			{
				return Error("no account with this email");
			}
			Log("password reset mail to " + email);
			return Ok();
		}

		private Player LinkedTo(string id, bool facebook, Player except)
		{
			lock (m_Lock)
			{
				return m_Players.Find(x => x != except && (facebook ? x.FacebookId : x.GooglePlayId) == id);
			}
		}

		private void SetLink(Player p, string id, bool facebook)
		{
			if (facebook)
			{
				p.FacebookId = id;
			}
			else
			{
				p.GooglePlayId = id;
			}
			string key = facebook ? "fbUserId" : "gpUserId";
			if (id == null)
			{
				p.Data.Remove(key);
			}
			else
			{
				p.Data[key] = id;
			}
		}

		// Links the social id to this player; when another player holds it already, answers with that player for the choice.
		private JsonObject Link(Player p, string id, bool facebook)
		{
			if (string.IsNullOrEmpty(id))
			{
				return Error("no account id");
			}
			string pendingKey = facebook ? "pendingFacebookId" : "pendingGooglePlayId";
			Player other = LinkedTo(id, facebook, p);
			JsonObject o = Ok();
			if (other == null)
			{
				SetLink(p, id, facebook);
				p.State.Remove(pendingKey);
				return o;
			}
			p.State[pendingKey] = id;
			JsonObject account = new JsonObject();
			account["name"] = other.Name;
			account["power"] = other.User["power"].DeepClone();
			account["k"] = other.User["k"].DeepClone();
			o[facebook ? "facebook" : "googlePlay"] = account;
			return o;
		}

		// "mobile": this player keeps the game and takes the link; otherwise this device moves to the player holding the link.
		private JsonObject SelectAccount(Player p, string account, bool facebook)
		{
			string pendingKey = facebook ? "pendingFacebookId" : "pendingGooglePlayId";
			string id = p.State[pendingKey] != null ? p.State[pendingKey].ToString() : null;
			Player other = id == null ? null : LinkedTo(id, facebook, p);
			if (other == null)
			{
				return Error("nothing to choose");
			}
			p.State.Remove(pendingKey);
			if (account == "mobile")
			{
				lock (other)
				{
					SetLink(other, null, facebook);
				}
				SetLink(p, id, facebook);
			}
			else if (account == (facebook ? "facebook" : "googlePlay"))
			{
				lock (m_Lock)
				{
					other.DeviceId = p.DeviceId;
					p.DeviceId = null;
				}
			}
			else
			{
				return Error("unknown account");
			}
			return Ok();
		}

		private JsonObject Unlink(Player p, bool facebook)
		{
			if ((facebook ? p.FacebookId : p.GooglePlayId) == null)
			{
				return Error("not linked");
			}
			SetLink(p, null, facebook);
			return Ok();
		}
	}
}
