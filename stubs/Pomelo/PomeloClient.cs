// Stand-in for the Pomelo .NET socket client (outside library that can't be had here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SimpleJson;

namespace Pomelo.DotNetClient
{
	public class PomeloClient
	{
		private TcpClient m_Tcp;
		private NetworkStream m_Stream;
		private readonly object m_SendLock = new object();
		private readonly object m_Lock = new object();
		private readonly Dictionary<uint, Action<JSONNode>> m_Callbacks = new Dictionary<uint, Action<JSONNode>>();
		private readonly Dictionary<string, List<Action<JSONNode>>> m_Events = new Dictionary<string, List<Action<JSONNode>>>();
		private readonly Action<bool> m_OnClose;
		private Action<JSONNode> m_OnConnect;
		private uint m_ReqId = 1;
		private long m_HeartbeatLastTicks;
		private int m_HeartbeatInterval;
		/// <summary>
		/// This stub only sends heartbeats and records when a package last arrived, whereas
		/// Pomelo's heartbeat service also disconnects once the server stays silent past its
		/// timeout.
		/// </summary>
		private Timer m_HeartbeatTimer;
		private volatile bool m_Closed;

		public PomeloClient(string host, int port) : this(host, port, null)
		{
		}

		public PomeloClient(string host, int port, Action<bool> onClose)
		{
			m_OnClose = onClose;
			m_HeartbeatLastTicks = DateTime.Now.Ticks;
			m_Tcp = new TcpClient();
			bool connected = false;
			try
			{
				connected = m_Tcp.ConnectAsync(host, port).Wait(5000);
			}
			finally
			{
				if (!connected)
				{
					m_Tcp.Close();
				}
			}
			if (!connected)
			{
				throw new IOException("Pomelo: connect to " + host + ":" + port + " timed out");
			}
			m_Tcp.NoDelay = true;
			m_Stream = m_Tcp.GetStream();
			Thread reader = new Thread(ReadLoop);
			reader.IsBackground = true;
			reader.Name = "Pomelo " + host + ":" + port;
			reader.Start();
		}

		public void Connect(Action<JSONNode> cb)
		{
			m_OnConnect = cb;
			JSONClass sys = new JSONClass();
			sys.Add("type", "dotnet-socket");
			sys.Add("version", "0.3.0");
			JSONClass msg = new JSONClass();
			msg.Add("sys", sys);
			msg.Add("user", new JSONClass());
			Send(Protocol.PKG_HANDSHAKE, Encoding.UTF8.GetBytes(msg.ToString()));
		}

		public void request(string route, JSONNode msg, Action<JSONNode> cb)
		{
			uint id;
			lock (m_Lock)
			{
				id = m_ReqId++;
				m_Callbacks[id] = cb;
			}
			byte[] body = Encoding.UTF8.GetBytes(msg == null ? "{}" : msg.ToString());
			MemoryStream ms = new MemoryStream();
			// The route is always written in full and the body as JSON text, whereas Pomelo's
			// client can compress routes using the handshake's dictionary and encode bodies with
			// protobuf.
			Protocol.WriteMessageHead(ms, 0, id, route);
			ms.Write(body, 0, body.Length);
			Send(Protocol.PKG_DATA, ms.ToArray());
		}

		public void request(string route, Action<JSONNode> cb)
		{
			request(route, new JSONClass(), cb);
		}

		public void on(string eventName, Action<JSONNode> cb)
		{
			lock (m_Lock)
			{
				List<Action<JSONNode>> list;
				if (!m_Events.TryGetValue(eventName, out list))
				{
					list = new List<Action<JSONNode>>();
					m_Events[eventName] = list;
				}
				list.Add(cb);
			}
		}

		public void disconnect()
		{
			Close(false, false);
		}

		public DateTime getHeartbeatLastTime()
		{
			return new DateTime(Interlocked.Read(ref m_HeartbeatLastTicks));
		}

		private void Send(int type, byte[] body)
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
				Close(true, false);
			}
		}

		private void ReadLoop()
		{
			try
			{
				while (!m_Closed)
				{
					int type;
					byte[] body = Protocol.ReadPackage(m_Stream, out type);
					Interlocked.Exchange(ref m_HeartbeatLastTicks, DateTime.Now.Ticks);
					switch (type)
					{
						case Protocol.PKG_HANDSHAKE:
							OnHandshake(body);
							break;
						case Protocol.PKG_DATA:
							OnData(body);
							break;
						case Protocol.PKG_KICK:
							Close(true, true);
							return;
					}
				}
			}
			catch (Exception)
			{
			}
			Close(true, false);
		}

		private void OnHandshake(byte[] body)
		{
			JSONNode data = JSON.Parse(Encoding.UTF8.GetString(body));
			if (data == null || data["code"] == null || data["code"].Value != "200")
			{
				Close(true, false);
				return;
			}
			JSONNode sys = data["sys"];
			if (sys != null && sys["heartbeat"] != null)
			{
				int seconds;
				int.TryParse(sys["heartbeat"].Value, out seconds);
				m_HeartbeatInterval = seconds * 1000;
			}
			Send(Protocol.PKG_HANDSHAKE_ACK, new byte[0]);
			if (m_HeartbeatInterval > 0)
			{
				m_HeartbeatTimer = new Timer(delegate { Send(Protocol.PKG_HEARTBEAT, new byte[0]); }, null, m_HeartbeatInterval, m_HeartbeatInterval);
			}
			Invoke(m_OnConnect, data);
		}

		private void OnData(byte[] body)
		{
			int pos = 0;
			uint id;
			string route;
			int type = Protocol.ReadMessageHead(body, ref pos, out id, out route);
			JSONNode msg = JSON.Parse(Encoding.UTF8.GetString(body, pos, body.Length - pos)) ?? new JSONClass();
			if (type == 2)
			{
				Action<JSONNode> cb;
				lock (m_Lock)
				{
					if (m_Callbacks.TryGetValue(id, out cb))
					{
						m_Callbacks.Remove(id);
					}
				}
				Invoke(cb, msg);
			}
			else if (type == 3)
			{
				List<Action<JSONNode>> list = null;
				lock (m_Lock)
				{
					List<Action<JSONNode>> found;
					if (m_Events.TryGetValue(route, out found))
					{
						list = new List<Action<JSONNode>>(found);
					}
				}
				if (list != null)
				{
					foreach (Action<JSONNode> cb in list)
					{
						Invoke(cb, msg);
					}
				}
			}
		}

		private static void Invoke(Action<JSONNode> cb, JSONNode msg)
		{
			if (cb == null)
			{
				return;
			}
			try
			{
				cb(msg);
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogException(e);
			}
		}

		private void Close(bool notify, bool kicked)
		{
			lock (m_Lock)
			{
				if (m_Closed)
				{
					return;
				}
				m_Closed = true;
			}
			if (m_HeartbeatTimer != null)
			{
				m_HeartbeatTimer.Dispose();
			}
			try
			{
				m_Tcp.Close();
			}
			catch (Exception)
			{
			}
			if (notify && m_OnClose != null)
			{
				try
				{
					m_OnClose(kicked);
				}
				catch (Exception e)
				{
					UnityEngine.Debug.LogException(e);
				}
			}
		}
	}
}
