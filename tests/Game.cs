using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine and PlayerPrefs are one per process, as on a device: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, on fresh PlayerPrefs (set before Open for a saved
/// game), with the ad service answering as it does unless the test says otherwise.
/// </summary>
public abstract class Game : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected Game()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    protected static T Find<T>(string path) => Object(path).GetComponent<T>();

    protected static GameObject Object(string path) => Program.Find(path);

    protected static bool Shown(string path) => Object(path) is GameObject g && g.activeInHierarchy;

    protected static string Text(string path) => Find<Text>(path).text;

    protected static string Sprite(string path) => Find<Image>(path).sprite?.name;
}
