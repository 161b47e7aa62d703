// Stand-in for the phone, which can't be had here: starts the app's launcher activity, then takes typed
// touches, one a line, and prints the screen after each.
using System;
using System.Reflection;
using System.Threading;
using Android;
using Android.App;
using Android.Views;
using Android.Widget;

Host.Launch(typeof(Goals.Utility).Assembly);
Settle();
string line;
while (Host.Top != null && (line = Console.ReadLine()) != null)
{
    string[] word = line.Trim().Split(' ', 3);
    try
    {
        switch (word[0])
        {
            case "tap": Host.Find(word[1]).PerformClick(); break;
            case "type": ((TextView)Host.Find(word[1])).Text = word.Length > 2 ? word[2] : ""; break;
            case "item": ((AdapterView)Host.Find(word[1])).PerformItemClick(int.Parse(word[2])); break;
            case "back": Host.Top.OnBackPressed(); break;
            case "up": Host.Up(); break;
            case "quit": return;
            default: Console.WriteLine("tap ID | type ID TEXT | item ID N | back | up | quit"); continue;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("! " + e.Message);
    }
    Settle();
}

// Waits until no progress dialog has shown for a moment (15 s at most), then prints the screen.
static void Settle()
{
    DateTime end = DateTime.Now.AddSeconds(15);
    do Thread.Sleep(100); while (Host.Busy && DateTime.Now < end);
    lock (Host.Lock)
    {
        Activity top = Host.Top;
        Console.WriteLine("== " + (top == null ? "(closed)" : top.GetType().GetCustomAttribute<ActivityAttribute>().Label));
        if (top != null) Print(top.ContentView);
        if (Host.Dialog != null)
        {
            Console.WriteLine("-- dialog");
            Print(Host.Dialog.View);
        }
        Host.Toasts.ForEach(t => Console.WriteLine("toast: " + t));
        Host.Outside.ForEach(i => Console.WriteLine("handed out: " + i));
        Host.Toasts.Clear();
        Host.Outside.Clear();
    }
}

static void Print(View view)
{
    string name = Host.NameOf(view.Id);
    if (name != null) Console.WriteLine(name + (view is TextView t ? ": " + t.Text : ""));
    if (view is AdapterView list)
    {
        int n = 0;
        foreach (View row in list.Rows) Console.WriteLine($"  [{n++}] " + Host.Texts(row));
    }
    else if (view is ViewGroup group) group.Children.ForEach(Print);
}
