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

        // The sign-in stand-ins answer as these test users when set (FB_TEST_USER=id[:name] with FB_TEST_FRIENDS and
        // FB_TEST_INVITABLE=id:name,..., GP_TEST_USER=id); off by default.
        string fbUser = Environment.GetEnvironmentVariable("FB_TEST_USER");
        if (!string.IsNullOrEmpty(fbUser))
            Facebook.Unity.FB.SetTestUser(fbUser.Split(':')[0], fbUser.Contains(':') ? fbUser.Substring(fbUser.IndexOf(':') + 1) : fbUser, People("FB_TEST_FRIENDS"), People("FB_TEST_INVITABLE"));
        GooglePlayGames.PlayGamesPlatform.TestUserId = Environment.GetEnvironmentVariable("GP_TEST_USER");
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

    // "id:name,id:name" from the environment variable.
    static System.Collections.Generic.Dictionary<string, string> People(string variable)
    {
        System.Collections.Generic.Dictionary<string, string> people = new System.Collections.Generic.Dictionary<string, string>();
        foreach (string person in (Environment.GetEnvironmentVariable(variable) ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            people[person.Split(':')[0]] = person.Contains(':') ? person.Substring(person.IndexOf(':') + 1) : person;
        return people;
    }
}
