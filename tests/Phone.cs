using System;
using System.Linq;
using System.Threading;
using Android;
using Android.Widget;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the app on the stand-in phone, against the backend stand-in started once in-process.</summary>
static class Phone
{
    static Phone()
    {
        var backend = Backend.Build(new[] { "--urls", "http://127.0.0.1:0" });
        backend.StartAsync().Wait();
        Goals.Utility.API_URL = backend.Urls.First() + "/";
    }

    /// <summary>Starts the app with an empty device: no session, no toasts.</summary>
    public static void Start()
    {
        Host.Reset();
        Restart();
    }

    /// <summary>Starts the launcher afresh, keeping the preferences.</summary>
    public static void Restart() => Host.Launch(typeof(Goals.Utility).Assembly);

    public static void Until(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!condition() || Host.Busy)
        {
            Assert.True(DateTime.Now < end, "timed out");
            Thread.Sleep(20);
        }
    }

    public static T On<T>()
    {
        Until(() => Host.Top is T);
        return (T)(object)Host.Top;
    }

    public static void Tap(string id) => Host.Find(id).PerformClick();

    public static void Type(string id, string text) => ((TextView)Host.Find(id)).Text = text;

    public static string[] Rows(string id) =>
        ((AdapterView)Host.Find(id)).Rows.Select(Host.Texts).ToArray();

    public static string Toast() { lock (Host.Lock) return Host.Toasts.LastOrDefault(); }

    public static void LogIn(string mobile, string password)
    {
        Type("uname", mobile);
        Type("pass", password);
        Tap("btnlogin");
    }
}
