// Stand-in for the game server: one client connection speaking the Pomelo package protocol.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	public class Session
	{
		private const int PKG_HANDSHAKE = 1;
		private const int PKG_HANDSHAKE_ACK = 2;
		private const int PKG_HEARTBEAT = 3;
		private const int PKG_DATA = 4;
		private const int PKG_KICK = 5;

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
			byte[] head = new byte[4];
			try
			{
				while (!m_Closed)
				{
					ReadFully(head);
					int len = (head[1] << 16) | (head[2] << 8) | head[3];
					byte[] body = new byte[len];
					ReadFully(body);
					switch (head[0])
					{
						case PKG_HANDSHAKE:
							JsonObject sys = new JsonObject();
							sys["heartbeat"] = m_Server.HeartbeatSeconds;
							JsonObject reply = new JsonObject();
							reply["code"] = 200;
							reply["sys"] = sys;
							SendPackage(PKG_HANDSHAKE, Encoding.UTF8.GetBytes(reply.ToJsonString()));
							break;
						case PKG_HEARTBEAT:
							SendPackage(PKG_HEARTBEAT, new byte[0]);
							break;
						case PKG_DATA:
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

		private void ReadFully(byte[] buf)
		{
			int got = 0;
			while (got < buf.Length)
			{
				int n = m_Stream.Read(buf, got, buf.Length - got);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
				got += n;
			}
		}

		private void OnData(byte[] body)
		{
			int pos = 0;
			int type = (body[pos++] >> 1) & 0x7;
			uint id = 0;
			if (type == 0)
			{
				int shift = 0;
				byte b;
				do
				{
					b = body[pos++];
					id |= (uint)(b & 0x7f) << shift;
					shift += 7;
				}
				while ((b & 0x80) != 0);
			}
			int rlen = body[pos++];
			string route = Encoding.UTF8.GetString(body, pos, rlen);
			pos += rlen;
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
			MemoryStream ms = new MemoryStream();
			ms.WriteByte(2 << 1);
			do
			{
				byte b = (byte)(id & 0x7f);
				id >>= 7;
				if (id != 0)
				{
					b |= 0x80;
				}
				ms.WriteByte(b);
			}
			while (id != 0);
			byte[] data = Encoding.UTF8.GetBytes(body.ToJsonString());
			ms.Write(data, 0, data.Length);
			SendPackage(PKG_DATA, ms.ToArray());
		}

		public void Push(string route, JsonNode body)
		{
			MemoryStream ms = new MemoryStream();
			ms.WriteByte(3 << 1);
			byte[] r = Encoding.UTF8.GetBytes(route);
			ms.WriteByte((byte)r.Length);
			ms.Write(r, 0, r.Length);
			byte[] data = Encoding.UTF8.GetBytes(body.ToJsonString());
			ms.Write(data, 0, data.Length);
			SendPackage(PKG_DATA, ms.ToArray());
		}

		public void Kick(string reason)
		{
			JsonObject body = new JsonObject();
			body["reason"] = reason;
			SendPackage(PKG_KICK, Encoding.UTF8.GetBytes(body.ToJsonString()));
			Close();
		}

		private void SendPackage(int type, byte[] body)
		{
			if (m_Closed)
			{
				return;
			}
			byte[] pkg = new byte[4 + body.Length];
			pkg[0] = (byte)type;
			pkg[1] = (byte)(body.Length >> 16);
			pkg[2] = (byte)(body.Length >> 8);
			pkg[3] = (byte)body.Length;
			Buffer.BlockCopy(body, 0, pkg, 4, body.Length);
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
