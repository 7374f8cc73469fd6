// Stand-in for the game server: one client connection speaking the Pomelo package protocol.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using Pomelo.DotNetClient;

namespace GameServer
{
	public class Session
	{
		private readonly Server m_Server;
		private readonly TcpClient m_Tcp;
		private readonly NetworkStream m_Stream;
		private readonly object m_SendLock = new object();
		private volatile bool m_Closed;

		public Session(Server server, TcpClient tcp, bool isGate)
		{
			m_Server = server;
			m_Tcp = tcp;
			m_Tcp.NoDelay = true;
			m_Stream = tcp.GetStream();
			IsGate = isGate;
		}

		public bool IsGate { get; private set; }
		public Player Player { get; set; }

		public void Run()
		{
			Thread t = new Thread(ReadLoop);
			t.IsBackground = true;
			t.Start();
		}

		private void ReadLoop()
		{
			try
			{
				while (!m_Closed)
				{
					int type;
					byte[] body = Protocol.ReadPackage(m_Stream, out type);
					switch (type)
					{
						case Protocol.PKG_HANDSHAKE:
							JsonObject sys = new JsonObject();
							sys["heartbeat"] = m_Server.HeartbeatSeconds;
							JsonObject reply = new JsonObject();
							reply["code"] = 200;
							reply["sys"] = sys;
							SendPackage(Protocol.PKG_HANDSHAKE, Encoding.UTF8.GetBytes(reply.ToJsonString()));
							break;
						case Protocol.PKG_HEARTBEAT:
							SendPackage(Protocol.PKG_HEARTBEAT, new byte[0]);
							break;
						case Protocol.PKG_DATA:
							OnData(body);
							break;
					}
				}
			}
			catch (Exception e)
			{
				if (!m_Closed && !(e is IOException) && !(e is ObjectDisposedException))
				{
					m_Server.Log("session error: " + e);
				}
			}
			Close();
		}

		private void OnData(byte[] body)
		{
			int pos = 0;
			uint id;
			string route;
			int type = Protocol.ReadMessageHead(body, ref pos, out id, out route);
			string text = Encoding.UTF8.GetString(body, pos, body.Length - pos);
			JsonObject msg = (text.Trim().Length == 0 ? null : JsonNode.Parse(text) as JsonObject) ?? new JsonObject();
			JsonNode response = m_Server.Handle(this, route, msg);
			if (type == 0)
			{
				SendResponse(id, response);
			}
			m_Server.AfterReply(this, route);
		}

		public void SendResponse(uint id, JsonNode body)
		{
			Send(2, id, null, body);
		}

		public void Push(string route, JsonNode body)
		{
			Send(3, null, route, body);
		}

		private void Send(int messageType, uint? id, string route, JsonNode body)
		{
			MemoryStream ms = new MemoryStream();
			Protocol.WriteMessageHead(ms, messageType, id, route);
			byte[] data = Encoding.UTF8.GetBytes(body.ToJsonString());
			ms.Write(data, 0, data.Length);
			SendPackage(Protocol.PKG_DATA, ms.ToArray());
		}

		public void Kick(string reason)
		{
			JsonObject body = new JsonObject();
			body["reason"] = reason;
			SendPackage(Protocol.PKG_KICK, Encoding.UTF8.GetBytes(body.ToJsonString()));
			Close();
		}

		private void SendPackage(int type, byte[] body)
		{
			if (m_Closed)
			{
				return;
			}
			byte[] pkg = Protocol.Package(type, body);
			try
			{
				lock (m_SendLock)
				{
					m_Stream.Write(pkg, 0, pkg.Length);
				}
			}
			catch (Exception)
			{
				Close();
			}
		}

		public void Close()
		{
			if (m_Closed)
			{
				return;
			}
			m_Closed = true;
			try
			{
				m_Tcp.Close();
			}
			catch (Exception)
			{
			}
			m_Server.OnClosed(this);
		}
	}
}
