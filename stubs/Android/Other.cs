// Stand-in for the rest of the Android API that the app calls, and for the Google Mobile Ads binding:
// a plain banner placeholder, no ad network.
using Android.Content;
using Android.Views;

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Graphics
{
    public struct Color
    {
        public static Color ParseColor(string colorString) => default;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable { }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { }
    }
}

namespace Android.Net
{
    public class Uri
    {
        string text;
        public static Uri Parse(string uriString) => new Uri { text = uriString };
        public override string ToString() => text;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>The stand-in phone's own id; it holds no other setting.</summary>
            public static string GetString(ContentResolver resolver, string name) => "5a1d9e7c3b2f4680";
        }
    }
}

namespace Android.Gms.Ads
{
    public class AdView : View
    {
        public AdView(Context context) { }
        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public void LoadAd(AdRequest request) { }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }
}

// The app imports these namespaces and uses nothing from them.
namespace Java.Util { internal class Placeholder { } }
namespace Java.Net { internal class Placeholder { } }
namespace Android.Content.Res { internal class Placeholder { } }
namespace Android.Runtime { internal class Placeholder { } }
