using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One server stand-in and one started game for the whole test run: the game keeps static singletons.
public sealed class GameFixture : IDisposable
{
    public GameServer.Server Server { get; }
    public GameHost Host { get; }
    public List<string> ServerLog { get; } = new List<string>();

    public GameFixture()
    {
        Server = new GameServer.Server(3014, 0);
        Server.Log = line => { lock (ServerLog) ServerLog.Add(line); };
        Server.Start();
        string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(prefs);
        Host = new GameHost();
        Host.Start(prefs);
        Host.RunUntil(() => GameManager.isGameInit && !GameManager.isInitialising, 30f);
    }

    // The queue's bar of that timer kind, or null (a bar is renamed when it offers a video ad or help).
    public static UIQueueTimer Bar<T>()
    {
        return GameManager.Instance.uiComponents.queueDisplay.GetComponentsInChildren<UIQueueTimer>().FirstOrDefault(b => b.QueueTimer is T);
    }

    // The text of the label on the object at the path (or on its first labelled child); null when absent.
    public static string Text(string path)
    {
        GameObject go = GameHost.Find(path);
        if (go == null)
            return null;
        UILabel[] labels = go.GetComponentsInChildren<UILabel>(true);
        return labels.Length == 0 ? null : labels[0].text;
    }

    public bool Logged(string text)
    {
        lock (ServerLog)
            return ServerLog.Exists(line => line.Contains(text));
    }

    public void Dispose()
    {
        Server.Stop();
    }
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}
