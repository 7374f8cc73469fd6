// The host: does what Unity and the absent scene would do for the game (scene root, frame loop, taps).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public class GameHost
{
    const float FrameSeconds = 1f / 30f;

    public GameObject Root { get; private set; }

    readonly Stopwatch m_Clock = Stopwatch.StartNew();
    double m_LastFrame;

    // Creates the scene root inactive with GameManager on it (the engine stand-in fills its serialized references),
    // sets up what the scene holds, then wakes it as a loaded scene wakes.
    public void Start(string playerPrefsFolder)
    {
        if (playerPrefsFolder != null)
            EngineLoop.PlayerPrefsFolder = playerPrefsFolder;
        Root = new GameObject("GameManager");
        Root.SetActive(false);
        SceneSetUp.Apply(Root.AddComponent<GameManager>());
        Root.SetActive(true);
        m_LastFrame = m_Clock.Elapsed.TotalSeconds;
    }

    // Runs one frame with the real time elapsed since the last one, keeping about 30 frames a second.
    public void Frame()
    {
        double now = m_Clock.Elapsed.TotalSeconds;
        double wait = m_LastFrame + FrameSeconds - now;
        if (wait > 0)
        {
            Thread.Sleep(TimeSpan.FromSeconds(wait));
            now = m_Clock.Elapsed.TotalSeconds;
        }
        EngineLoop.Step((float)(now - m_LastFrame));
        m_LastFrame = now;
    }

    public void Run(float seconds)
    {
        double end = m_Clock.Elapsed.TotalSeconds + seconds;
        do
            Frame();
        while (m_Clock.Elapsed.TotalSeconds < end);
    }

    // Runs frames until the condition holds or the time is up; true when it held.
    public bool RunUntil(Func<bool> condition, float seconds)
    {
        double end = m_Clock.Elapsed.TotalSeconds + seconds;
        while (!condition())
        {
            if (m_Clock.Elapsed.TotalSeconds >= end)
                return false;
            Frame();
        }
        return true;
    }

    // The object at a path of names from a root, e.g. "GameManager/uiWindows/store"; null when absent.
    public static GameObject Find(string path)
    {
        string[] names = path.Trim('/').Split('/');
        GameObject root = EngineLoop.Roots.FirstOrDefault(r => r.name == names[0]);
        Transform t = root == null ? null : root.transform;
        for (int i = 1; i < names.Length && t != null; i++)
            t = Child(t, names[i]);
        return t == null ? null : t.gameObject;
    }

    // Looks a child up without making it (Transform.Find makes what the absent scene would have held).
    static Transform Child(Transform t, string name)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            if (t.GetChild(i).name == name)
                return t.GetChild(i);
        }
        return null;
    }

    // One command a line: wait SECONDS, click PATH, call PATH METHOD [ARGS], type PATH TEXT, activate PATH, show [PATH], quit.
    // Gives what the command prints; null for quit.
    public string Execute(string line)
    {
        string[] parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
            return "";
        string command = parts[0];
        if (command == "quit")
            return null;
        if (command == "wait")
        {
            Run(parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : 1f);
            return "";
        }
        if (command == "show")
            return Show(parts.Length > 1 ? Find(line.Trim().Substring(5)) : null);
        if (parts.Length < 2)
            return "usage: " + command + " PATH ...";
        // Object names may hold spaces: a click's path is the whole rest of the line.
        if (command == "click" && parts.Length > 2)
            parts[1] += " " + parts[2];
        GameObject target = Find(parts[1]);
        if (target == null)
            return "no object " + parts[1];
        switch (command)
        {
            case "click":
                target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                return "";
            case "activate":
                target.SetActive(true);
                return "";
            case "type":
                UIInput input = target.GetComponents<UIInput>().FirstOrDefault();
                if (input == null)
                    return "no input at " + parts[1];
                input.value = parts.Length > 2 ? parts[2] : "";
                return "";
            case "call":
                return parts.Length > 2 ? Call(target, parts[2]) : "usage: call PATH METHOD [ARGS]";
        }
        return "unknown command " + command;
    }

    // The tap on a button that the absent scene wires to a public method of a component on the object.
    static string Call(GameObject target, string methodAndArgs)
    {
        string[] words = methodAndArgs.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string[] args = words.Skip(1).ToArray();
        foreach (Component component in target.GetComponents<Component>())
        {
            MethodInfo method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && m.GetParameters().Length >= args.Length);
            if (method == null)
                continue;
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
                values[i] = i < args.Length ? Convert(args[i], parameters[i].ParameterType) : parameters[i].DefaultValue;
            object result = method.Invoke(component, values);
            if (result is System.Collections.IEnumerator routine && component is MonoBehaviour behaviour)
                behaviour.StartCoroutine(routine);
            return "";
        }
        return "no public method " + words[0] + " on " + target.name;
    }

    static object Convert(string text, Type type)
    {
        if (type.IsEnum)
            return Enum.Parse(type, text, true);
        if (type == typeof(GameObject))
            return Find(text);
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    // The screen in words: the active objects under the path (all roots when none), with their labels' text.
    public static string Show(GameObject from)
    {
        StringBuilder text = new StringBuilder();
        IEnumerable<GameObject> roots = from != null ? new[] { from } : EngineLoop.Roots;
        foreach (GameObject root in roots)
            Show(root.transform, 0, text);
        return text.ToString();
    }

    static void Show(Transform t, int depth, StringBuilder text)
    {
        if (!t.gameObject.activeInHierarchy)
            return;
        text.Append(' ', depth * 2).Append(t.name);
        foreach (UILabel label in t.GetComponents<UILabel>())
            if (!string.IsNullOrEmpty(label.text))
                text.Append(" \"").Append(label.text).Append('"');
        foreach (UIInput input in t.GetComponents<UIInput>())
            text.Append(" [").Append(input.value).Append(']');
        text.AppendLine();
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), depth + 1, text);
    }
}
