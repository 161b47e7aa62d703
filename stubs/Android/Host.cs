// Stand-in for the Android host, which can't be had here: the app's back stack, the showing dialogs,
// toasts, shared preferences and the intents handed to other apps, kept where the device program and
// the tests read them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android
{
    public class Resource
    {
        public class Id
        {
            public const int Home = 16908332;
        }
    }

    public static class Host
    {
        public static readonly object Lock = new object();
        public static readonly List<Activity> Stack = new List<Activity>();
        public static readonly List<string> Toasts = new List<string>();
        public static readonly List<Intent> Outside = new List<Intent>();
        internal static readonly Dictionary<string, Dictionary<string, object>> Preferences = new Dictionary<string, Dictionary<string, object>>();
        internal static readonly HashSet<ProgressDialog> Progress = new HashSet<ProgressDialog>();
        internal static DateTime ProgressChanged;
        public static AlertDialog Dialog;
        static Assembly app;

        public static Activity Top { get { lock (Lock) return Stack.LastOrDefault(); } }

        /// <summary>True while a progress dialog shows or showed less than half a second ago.</summary>
        public static bool Busy { get { lock (Lock) return Progress.Count > 0 || DateTime.Now - ProgressChanged < TimeSpan.FromMilliseconds(500); } }

        /// <summary>Starts the app's launcher activity afresh, on an empty back stack.</summary>
        public static void Launch(Assembly application)
        {
            app = application;
            lock (Lock) { Stack.Clear(); Dialog = null; }
            Start(new Intent(null, app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
        }

        public static void Reset()
        {
            lock (Lock) { Stack.Clear(); Toasts.Clear(); Outside.Clear(); Preferences.Clear(); Progress.Clear(); Dialog = null; }
        }

        internal static void Start(Intent intent)
        {
            if (intent.Component == null)
            {
                lock (Lock) Outside.Add(intent);
                return;
            }
            Activity activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            lock (Lock) Stack.Add(activity);
            activity.Create();
        }

        static FieldInfo[] Fields(string kind) => app.GetTypes().First(t => t.FullName.EndsWith("Resource+" + kind)).GetFields();

        public static int IdOf(string name) => (int)Fields("Id").First(f => f.Name == name).GetValue(null);

        public static string NameOf(int id, string kind = "Id") => Fields(kind).FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name;

        /// <summary>The view with this id name in the showing dialog, else on the top screen.</summary>
        public static View Find(string name)
        {
            int id = IdOf(name);
            return Dialog?.View.FindViewById(id) ?? Top.FindViewById(id);
        }

        /// <summary>The texts of a view and of the views inside it, as one line.</summary>
        public static string Texts(View view) => string.Join(" | ", TextsOf(view));

        static IEnumerable<string> TextsOf(View view) =>
            view is Widget.TextView t ? new[] { t.Text } : view is ViewGroup g ? g.Children.SelectMany(TextsOf) : Enumerable.Empty<string>();

        /// <summary>The action bar's Up.</summary>
        public static bool Up() => Top.OnOptionsItemSelected(new MenuItem { ItemId = Resource.Id.Home });

        class MenuItem : IMenuItem
        {
            public int ItemId { get; set; }
        }
    }
}
