/*
 * Holds process-wide state that the screens set and read: the context in con, the user fields and
 * the device id. It also talks to the backend, posting JSON bodies to API_URL plus a relative path
 * through one shared HttpClient. Submit wraps a post in a progress dialog and toasts the reply.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Provider;
using Android.Widget;

namespace Goals
{
    /// <summary>
    /// Values shared by all screens, and the calls to the backend
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Set by MainActivity at launch. Getmykey, GetRendamKey and the recharge screen need it.
        /// </summary>
        public static Context con;
        public static string EncryptedUserName;
        public static string IMEI;
        public static string UserId;
        public static string UserName;
        public static string UsrReferal;
        public static string API_URL = "http://localhost:5080/";
        public static string subscribe = "https://example.com/subscribe";
        public static string JoinTelegram = "https://example.com/telegram";
        public static string Privacy = "https://example.com/privacy";
        static readonly HttpClient client = new HttpClient();

        public static void Getmykey()
        {
            IMEI = Settings.Secure.GetString(con.ContentResolver, Settings.Secure.AndroidId);
        }

        public static void GetRendamKey()
        {
            Class.SessionRendam smr = new Class.SessionRendam(con);
            // Random.Next's upper bound is exclusive, so the suffix is six digits from 100000 to
            // 999998. With EncryptedUserName "ab", a key could be "ab482113".
            smr.setRandomKey(EncryptedUserName + new Random().Next(100000, 999999));
        }

        public static async Task<string> GetPostDataasync(string url, Org.Json.JSONObject postData)
        {
            string json = postData == null ? "{}" : postData.ToString();
            HttpResponseMessage response = await client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json"));
            // The body is read whatever the HTTP status, so an error reply reaches the caller as
            // plain text.
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Posts a form of the new screens; the answer's info is toasted, and flag "0" closes the screen
        /// </summary>
        public static async Task Submit(Activity activity, string url, Org.Json.JSONObject postData)
        {
            ProgressDialog mDialog = new ProgressDialog(activity);
            mDialog.SetMessage("Loading data...");
            mDialog.SetCancelable(false);
            mDialog.Show();
            // Any exception from the post or the JSON parse leaves here before Dismiss and goes to
            // the caller's await.
            Org.Json.JSONObject js = new Org.Json.JSONObject(await GetPostDataasync(API_URL + url, postData));
            mDialog.Dismiss();
            Toast.MakeText(activity, js.GetString("info"), ToastLength.Short).Show();
            // The flag is compared as text, so a numeric 0 in the reply also reads as "0".
            if (js.GetString("flag") == "0")
            {
                activity.Finish();
            }
        }

        public static AdView CallBanner(Context context)
        {
            AdView adView = new AdView(context);
            adView.AdSize = AdSize.Banner;
            adView.AdUnitId = "ca-app-pub-3940256099942544/6300978111";
            adView.LoadAd(new AdRequest.Builder().Build());
            return adView;
        }
    }
}
