// Stand-in for Android.Content of the Android API: intents, and shared preferences kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;

namespace Android.Content
{
    public class Context
    {
        public const string LayoutInflaterService = "layout_inflater";
        public ContentResolver ContentResolver { get; } = new ContentResolver();

        /// <summary>
        /// Every name gives a LayoutInflater here. Android returns the service that the name asks
        /// for.
        /// </summary>
        public object GetSystemService(string name) => new LayoutInflater();

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            lock (Host.Lock)
            {
                if (!Host.Preferences.ContainsKey(name)) Host.Preferences[name] = new Dictionary<string, object>();
                return new Preferences(Host.Preferences[name]);
            }
        }
    }

    public class ContentResolver { }

    public enum FileCreationMode { Private = 0 }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor Clear();
        bool Commit();
    }

    /// <summary>Writes straight to the host's store, so Commit has nothing left to do.</summary>
    class Preferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly Dictionary<string, object> values;
        public Preferences(Dictionary<string, object> values) { this.values = values; }
        object Get(string key, object defValue) { lock (Host.Lock) return values.TryGetValue(key, out object v) ? v : defValue; }
        ISharedPreferencesEditor Set(string key, object value) { lock (Host.Lock) values[key] = value; return this; }
        public string GetString(string key, string defValue) => (string)Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => (bool)Get(key, defValue);
        public ISharedPreferencesEditor Edit() => this;
        public ISharedPreferencesEditor PutString(string key, string value) => Set(key, value);
        public ISharedPreferencesEditor PutBoolean(string key, bool value) => Set(key, value);
        public ISharedPreferencesEditor Clear() { lock (Host.Lock) values.Clear(); return this; }
        /// <summary>
        /// Puts land in the store at once and Commit just returns true. Android instead holds an
        /// editor's changes until commit or apply, and each Edit gives a new editor.
        /// </summary>
        public bool Commit() => true;
    }

    /// <summary>One for an activity of the app is started; any other is handed to the outside.</summary>
    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public readonly Dictionary<string, object> Extras = new Dictionary<string, object>();
        public Type Component { get; }
        public string Action { get; }
        public Net.Uri Data { get; }
        string type;

        public Intent(Context packageContext, Type cls) { Component = cls; }
        public Intent(string action, Net.Uri uri) { Action = action; Data = uri; }
        public Intent(string action) { Action = action; }

        public Intent PutExtra(string name, int value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }
        /// <summary>
        /// A stored value of another type throws InvalidCastException here, where Android returns
        /// the default instead.
        /// </summary>
        public int GetIntExtra(string name, int defaultValue) => Extras.TryGetValue(name, out object v) ? (int)v : defaultValue;
        public Intent SetType(string type) { this.type = type; return this; }

        public static Intent CreateChooser(Intent target, string title) =>
            new Intent("android.intent.action.CHOOSER") { Extras = { ["android.intent.extra.INTENT"] = target, ["android.intent.extra.TITLE"] = title } };

        public override string ToString() =>
            string.Join(" ", new object[] { Action, Data, type }.Where(x => x != null).Concat(Extras.Select(e => $"{e.Key}=[{e.Value}]")));
    }

    public class ActivityNotFoundException : Java.Lang.Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }
}
