// Stand-in for the Pomelo package and message framing (outside library that can't be had here); the client stand-in and the
// server stand-in (stubs/GameServer links this file) both speak it.
using System.IO;
using System.Text;

namespace Pomelo.DotNetClient
{
	internal static class Protocol
	{
		public const int PKG_HANDSHAKE = 1;
		public const int PKG_HANDSHAKE_ACK = 2;
		public const int PKG_HEARTBEAT = 3;
		public const int PKG_DATA = 4;
		public const int PKG_KICK = 5;

		// A package: its type, a 3-byte big-endian body length, the body.
		public static byte[] Package(int type, byte[] body)
		{
			byte[] pkg = new byte[4 + body.Length];
			pkg[0] = (byte)type;
			pkg[1] = (byte)(body.Length >> 16);
			pkg[2] = (byte)(body.Length >> 8);
			pkg[3] = (byte)body.Length;
			System.Buffer.BlockCopy(body, 0, pkg, 4, body.Length);
			return pkg;
		}

		// The next package's body; its type in type.
		public static byte[] ReadPackage(Stream stream, out int type)
		{
			byte[] head = new byte[4];
			ReadFully(stream, head);
			type = head[0];
			byte[] body = new byte[(head[1] << 16) | (head[2] << 8) | head[3]];
			ReadFully(stream, body);
			return body;
		}

		// A message head: the flag byte (message type << 1), the id as a varint when given, the route with its length byte when given.
		public static void WriteMessageHead(Stream ms, int messageType, uint? id, string route)
		{
			ms.WriteByte((byte)(messageType << 1));
			if (id.HasValue)
			{
				uint v = id.Value;
				do
				{
					byte b = (byte)(v & 0x7f);
					v >>= 7;
					if (v != 0)
					{
						b |= 0x80;
					}
					ms.WriteByte(b);
				}
				while (v != 0);
			}
			if (route != null)
			{
				byte[] r = Encoding.UTF8.GetBytes(route);
				ms.WriteByte((byte)r.Length);
				ms.Write(r, 0, r.Length);
			}
		}

		// Reads a message head written as above: requests (0) and responses (2) carry an id, all but responses a route.
		public static int ReadMessageHead(byte[] body, ref int pos, out uint id, out string route)
		{
			int type = (body[pos++] >> 1) & 0x7;
			id = 0;
			if (type == 0 || type == 2)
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
			route = null;
			if (type != 2)
			{
				int rlen = body[pos++];
				route = Encoding.UTF8.GetString(body, pos, rlen);
				pos += rlen;
			}
			return type;
		}

		private static void ReadFully(Stream stream, byte[] buf)
		{
			int got = 0;
			while (got < buf.Length)
			{
				int n = stream.Read(buf, got, buf.Length - got);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
				got += n;
			}
		}
	}
}
