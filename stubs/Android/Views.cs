// Stand-in for Android.Views and Android.Widget of the Android API: the widgets that the app's layouts
// name, made from Resources/layout/NAME.xml in the app's output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Graphics.Drawables;
using Android.Widget;

namespace Android.Views
{
    public class View
    {
        public int Id { get; set; } = -1;
        public float Alpha { get; set; } = 1;
        public event EventHandler Click;
        public bool PerformClick() { Click?.Invoke(this, EventArgs.Empty); return Click != null; }
        public View FindViewById(int id) => Find(id);
        public T FindViewById<T>(int id) where T : View => (T)Find(id);
        internal virtual View Find(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        public readonly List<View> Children = new List<View>();
        public void AddView(View child) { lock (Host.Lock) Children.Add(child); }
        internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    public class LayoutInflater
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, false);

        /// <summary>
        /// Both root and attachToRoot are ignored, so the view is never added to root. Android's
        /// two-argument Inflate attaches the view to a non-null root.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) =>
            Make(XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "layout", Host.NameOf(resource, "Layout") + ".xml")));

        static View Make(XElement e)
        {
            // An unknown tag becomes a plain View, where Android's inflater throws an
            // InflateException.
            View view = (View)Activator.CreateInstance(typeof(View).Assembly.GetType("Android.Widget." + e.Name.LocalName) ?? typeof(View));
            string id = (string)e.Attribute(android + "id");
            if (id != null) view.Id = Host.IdOf(id.Substring(id.IndexOf('/') + 1));
            if (view is TextView text) text.Text = (string)e.Attribute(android + "text") ?? "";
            foreach (XElement child in e.Elements()) ((ViewGroup)view).AddView(Make(child));
            return view;
        }
    }

    public class Window
    {
        /// <summary>
        /// Flags are ignored, so nothing goes fullscreen, unlike Android's window.
        /// </summary>
        public void AddFlags(WindowManagerFlags flags) { }
        public void SetBackgroundDrawable(Drawable drawable) { }
    }

    [Flags]
    public enum WindowManagerFlags { Fullscreen = 1024 }

    public interface IMenuItem
    {
        int ItemId { get; }
    }
}

namespace Android.Widget
{
    using Android.Content;
    using Android.Views;

    public class TextView : View
    {
        public string Text { get; set; } = "";
    }

    public class Button : TextView { }
    public class EditText : TextView { }
    public class ImageView : View { }
    public class LinearLayout : ViewGroup { }

    /// <summary>Its rows come from the adapter's GetView each time they are read, as in a layout pass.</summary>
    public class AdapterView : ViewGroup
    {
        public BaseAdapter Adapter { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public IEnumerable<View> Rows => Enumerable.Range(0, Adapter?.Count ?? 0).Select(i => Adapter.GetView(i, null, this)).ToList();
        public void PerformItemClick(int position) => ItemClick?.Invoke(this, new ItemClickEventArgs { Position = position });

        public class ItemClickEventArgs : EventArgs
        {
            public int Position { get; set; }
        }
    }

    public class ListView : AdapterView { }

    public class GridView : AdapterView
    {
        public int NumColumns { get; set; }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public enum ToastLength { Short, Long }

    public class Toast
    {
        string text;
        /// <summary>
        /// The duration is ignored, and Show only records the text in Host.Toasts.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };
        public void Show() { lock (Host.Lock) Host.Toasts.Add(text); }
    }
}
