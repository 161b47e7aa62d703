// Stand-in for Android.App of the Android API: activities on the host's back stack, and dialogs.
using System;
using System.IO;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        public View ContentView { get; private set; }
        public Intent Intent { get; set; }
        public Window Window { get; } = new Window();
        public ActionBar ActionBar { get; } = new ActionBar();
        public string PackageName => (string)XElement.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml")).Attribute("package");

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        /// <summary>
        /// The bundle is always null here, so every start looks like a fresh one. Android passes
        /// saved state when it recreates an activity.
        /// </summary>
        internal void Create() => OnCreate(null);
        public void SetContentView(int layoutResID) => ContentView = new LayoutInflater().Inflate(layoutResID, null);
        public View FindViewById(int id) => ContentView?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public void StartActivity(Intent intent) => Host.Start(intent);
        public void StartActivity(Type type) => Host.Start(new Intent(this, type));
        public void Finish() { lock (Host.Lock) Host.Stack.Remove(this); }
        /// <summary>The stand-in has no UI thread: the action runs at once, on the caller's thread.</summary>
        public void RunOnUiThread(Action action) => action();
        public void FinishAffinity() { lock (Host.Lock) { Host.Stack.Clear(); Host.Dialog = null; } }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
    }

    /// <summary>
    /// All four calls do nothing in this stub, whereas Android's ActionBar hides itself, shows Up
    /// or repaints itself.
    /// </summary>
    public class ActionBar
    {
        public void Hide() { }
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
        public void SetBackgroundDrawable(Drawable d) { }
    }

    public class ProgressDialog
    {
        public ProgressDialog(Context context) { }
        public void SetMessage(string message) { }
        public void SetCancelable(bool flag) { }
        public void Show() { lock (Host.Lock) { Host.Progress.Add(this); Host.ProgressChanged = DateTime.Now; } }
        public void Dismiss() { lock (Host.Lock) { Host.Progress.Remove(this); Host.ProgressChanged = DateTime.Now; } }
    }

    public class AlertDialog
    {
        public View View { get; private set; }
        public Window Window { get; } = new Window();
        public void Show() { lock (Host.Lock) Host.Dialog = this; }
        public void Dismiss() { lock (Host.Lock) if (Host.Dialog == this) Host.Dialog = null; }

        public class Builder
        {
            View view;
            public Builder(Context context) { }
            public Builder SetView(View view) { this.view = view; return this; }
            public Builder SetCancelable(bool cancelable) => this;
            public AlertDialog Create() => new AlertDialog { View = view };
        }
    }
}
