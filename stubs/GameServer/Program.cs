// Stand-in for the game server: the console program (dotnet run --project stubs/GameServer [--port N] [--gate-port N] [--data FILE]).
using System;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int gatePort = 3014;
			int port = 3015;
			string data = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--port":
						port = int.Parse(args[i + 1]);
						break;
					case "--gate-port":
						gatePort = int.Parse(args[i + 1]);
						break;
					case "--data":
						data = args[i + 1];
						break;
				}
			}
			Server server = new Server(gatePort, port, data);
			server.Start();
			while (true)
			{
				string line = Console.ReadLine();
				if (line == null)
				{
					System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
				}
				string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
				{
					continue;
				}
				if (words[0] == "kick" && words.Length == 2)
				{
					if (server.Kick(words[1].Trim()) == 0)
					{
						Console.WriteLine("kick: no connected player " + words[1].Trim());
					}
				}
				else if (words[0] == "gate" && words.Length == 2)
				{
					server.GateCode = int.Parse(words[1].Trim());
				}
				else if (words[0] == "quit")
				{
					break;
				}
				else
				{
					Console.WriteLine("commands: kick PLAYER (id, name or email), kick all, gate CODE (0 normal, 2001/2002 maintenance, 2003 update), quit");
				}
			}
			server.Stop();
			return 0;
		}
	}
}
