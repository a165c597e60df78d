using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A player's own folder: the start (Example.exe under mono) runs there with its saved progress,
/// which the test reads and presets in-process through the same PlayerPrefs file.
/// </summary>
sealed class Session
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "hunt-" + Guid.NewGuid().ToString("N"));

    public Session()
    {
        System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        Directory.CreateDirectory(folder);
        PlayerPrefs.Load(Path.Combine(folder, "PlayerPrefs.txt"));
    }

    /// <summary>Runs the start with the commands and returns what it printed.</summary>
    public string Run(string platform, params string[] commands)
    {
        var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.exe") + "\" " + platform)
        {
            UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = folder
        };
        using (Process process = Process.Start(start))
        {
            process.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            PlayerPrefs.Load(Path.Combine(folder, "PlayerPrefs.txt"));
            return output;
        }
    }

    /// <summary>The lines `show NAME` printed for the object, in order.</summary>
    public static string[] Shown(string output, string name)
    {
        return output.Split('\n').Where(l => l.StartsWith(name + " active=")).ToArray();
    }

    /// <summary>The active flags `show NAME` printed for the object, in order.</summary>
    public static string[] Active(string output, string name)
    {
        return Shown(output, name).Select(l => l.Split('=')[1].Split(' ')[0]).ToArray();
    }

    /// <summary>The lines `show` printed for components of the type, in order.</summary>
    public static string[] Fields(string output, string component)
    {
        return output.Split('\n').Where(l => l.StartsWith("  " + component + ":")).ToArray();
    }

    /// <summary>The x, y and z of a shown position.</summary>
    public static float[] Position(string shownLine)
    {
        Match m = Regex.Match(shownLine, @"position=\(([-\d.]+), ([-\d.]+), ([-\d.]+)\)");
        return new[] { 1, 2, 3 }.Select(i => float.Parse(m.Groups[i].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
    }

    public static string[] Repeat(int times, params string[] commands)
    {
        return Enumerable.Repeat(commands, times).SelectMany(c => c).ToArray();
    }
}
