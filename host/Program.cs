// The start: connects the game to the running server stand-in and reads one command a line on standard input.
using System;
using System.Collections.Concurrent;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
                lines.Add(line);
            lines.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        GameHost host = new GameHost();
        host.Start(Environment.GetEnvironmentVariable("PLAYERPREFS_DIR"));
        while (true)
        {
            string line;
            if (lines.TryTake(out line))
            {
                string output = host.Execute(line);
                if (output == null)
                    return 0;
                Console.Write(output);
            }
            else if (lines.IsCompleted)
                return 0;
            else
                host.Frame();
        }
    }
}
