/*
 * Lists the current user's claim history. A request built from the saved user id and random key is
 * posted, and each entry of the returned WdAppealList array becomes a PaytmModel in historylist.
 * OnCreate awaits SetValue before building the adapter, so the list is complete when it is bound.
 * A reply that contains a 'flag' key is treated as a message, and the list stays empty. The Up
 * button finishes the screen.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Util;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace Goals.AllActivities
{

    [Activity(Label = "History")]
    public class HistoryActivity : Activity
    {
        Class.SessionLogin sm;
        /// <summary>
        /// Filled by SetValue, then handed to the adapter; both use this same list instance.
        /// </summary>
        private List<Model.PaytmModel> historylist = new List<Model.PaytmModel>();
        Class.SessionRendam smt;
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.History);

            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#F04A3C")));


            ProgressDialog mDialog = new ProgressDialog(this);
            mDialog.SetMessage("Loading data...");
            mDialog.SetCancelable(false);
            mDialog.Show();
            // Awaited before the adapter is created, so the list view receives the parsed entries
            // while the progress dialog covers the request.
            await SetValue();

            ImageView imgback = (ImageView)FindViewById(Resource.Id.imgback);
            LinearLayout lnrlout = (LinearLayout)FindViewById(Resource.Id.ads);
            Android.Gms.Ads.AdView banner = Utility.CallBanner(Utility.con);
            lnrlout.AddView(banner);
            imgback.Alpha = 0.5f;

            imgback.Click += (obj, evt) =>
            {

                return;
            };
            //ListView
            Adapter.PaytmHistoryAdapter adapter = new Adapter.PaytmHistoryAdapter(this, historylist, this);
            var listView = FindViewById<ListView>(Resource.Id.history_list);
            listView.Adapter = adapter;

            mDialog.Dismiss();

        }

        /// <summary>
        /// Posts the saved user id and random key, then either shows a server message or appends
        /// one PaytmModel per array entry to historylist.
        /// </summary>
        public async Task SetValue()
        {
            sm = new Class.SessionLogin(Utility.con);
            smt = new Class.SessionRendam(Utility.con);
            string url = Utility.API_URL + "Glory/haj_rhu/Claim_List";
            Org.Json.JSONObject postData = new Org.Json.JSONObject();
            postData.Put("WUSERID", sm.getSavedUserId());
            postData.Put("WSPECIALKEY", smt.getRandomKey());
            string response = await Utility.GetPostDataasync(url, postData);

            Org.Json.JSONObject js = new Org.Json.JSONObject(response);

            // A 'flag' key means no list came back. Only flag "1" shows the server's 'info' text;
            // other flags show nothing.
            if (js.Has("flag"))
            {
                string code = js.GetString("flag");
                if (code == "1")
                {
                    Toast.MakeText(Utility.con, js.GetString("info"), ToastLength.Short).Show();
                }
            }
            else
            {
                try
                {
                    Org.Json.JSONArray array = js.GetJSONArray("WdAppealList");
                    if (array != null)
                    {
                        for (int i = 0; i < array.Length(); i++)
                        {
                            Org.Json.JSONObject c = array.GetJSONObject(i);

                            Model.PaytmModel pay = new Model.PaytmModel();

                            // Only the exact string "false" gives false; any other value,
                            // including "False", sets IsGiven to true.
                            if (c.GetString("IsGiven") == "false")
                            {
                                pay.IsGiven = false;
                            }
                            else { pay.IsGiven = true; }
                            pay.No = c.GetString("No");
                            // Parsed with the invariant culture, so "10.50" reads as 10.50
                            // whatever the device locale.
                            pay.ReqstAmt = Convert.ToDecimal(c.GetString("ReqstAmt"), System.Globalization.CultureInfo.InvariantCulture);
                            pay.Date = c.GetString("Date");

                            historylist.Add(pay);
                        }
                    }
                }
                catch (Org.Json.JSONException e)
                {
                    // Only JSON errors are caught here; entries added before the failing one stay
                    // in historylist and are still shown.
                    e.PrintStackTrace();
                    Toast.MakeText(Utility.con, "Something went wrong", ToastLength.Short).Show();
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch
                (item.ItemId)
            {
                // The Up button closes the screen and returns to the previous activity.
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }

        }
    }
}
