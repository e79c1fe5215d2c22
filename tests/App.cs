using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example program, as a user starts it, on the given actions and returns what it printed.</summary>
static class App
{
    /// <summary>
    /// Mono's web client finishes each request on the thread pool. The test runner keeps pool
    /// threads busy, so without spare ones the info fetch can miss the coroutine's window.
    /// </summary>
    static App()
    {
        ThreadPool.SetMinThreads(16, 16);
    }

    /// <summary>A settings folder of its own, past the first start's greeting.</summary>
    public static string Run(params string[] actions)
    {
        var prefs = NewPrefs();
        PlayerPrefs.SetInt("firstBoot", 0);
        return RunWith(prefs, actions);
    }

    public static string NewPrefs()
    {
        var dir = Path.Combine(Path.GetTempPath(), "springs-test-" + Guid.NewGuid().ToString("N"));
        Application.persistentDataPath = dir;
        return dir;
    }

    public static string RunWith(string prefs, params string[] actions)
    {
        // What a new process starts with: the app's statics as they are at load.
        ManagerAppScript.mSqlDB = null;
        ManagerCalculating.springUsageCount = 100;
        ManagerCalculating.currentMaxDeflection = 0;
        StringValueContainer.errorMsgTxt = string.Empty;
        typeof(SpecDetailContainer).GetField("specDetail", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new SpecDetailContainer());
        Application.persistentDataPath = prefs;

        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Program.Run(new StringReader(string.Join("\n", actions)));
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static readonly string[] ChooseSwh16x50 =
    {
        "choose wireTypePicker 角線", "choose springTypePicker SWH", "choose diameterPicker 16", "choose lengthPicker 50",
    };

    public static string[] With(this string[] first, params string[] then)
    {
        var all = new string[first.Length + then.Length];
        first.CopyTo(all, 0);
        then.CopyTo(all, first.Length);
        return all;
    }
}
