using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Boots the game as the start does, with its own prefs file (its lines "key=value" given), and
// types commands into it.
public class Harness : IDisposable
{
    public readonly string prefs = Path.GetTempFileName();

    public Harness(string scene = "Menu", string lang = "en_US.UTF-8", params string[] keys)
    {
        Environment.SetEnvironmentVariable("LANG", lang);
        File.WriteAllLines(prefs, keys);
        Boot(scene);
    }

    public void Boot(string scene) { Capture(() => Host.Boot(prefs, scene)); }

    // The commands' output, what the game logged included; an exception that the game printed
    // fails the test.
    public string Run(params string[] commands)
    {
        var output = Capture(() => { foreach (var c in commands) Host.Run(c); });
        Assert.DoesNotContain("Exception", output);
        return output;
    }

    // The lines of `show`.
    public string[] Screen()
    {
        return Run("show").Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    public static T Get<T>(int k = 0) where T : MonoBehaviour { return (T)Host.Find(typeof(T).Name + "#" + k); }

    static string Capture(Action action)
    {
        var was = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(was); }
        return output.ToString();
    }

    public void Dispose() { File.Delete(prefs); }
}
