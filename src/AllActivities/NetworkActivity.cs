/*
 * Shows the user's team as a two-column grid. The saved user id is posted to the team-tree
 * endpoint, and the reply's Childs array is parsed into ListModel entries. Only then is the
 * adapter built over networklist. A banner ad is added to the ads container before the request.
 * The Up button finishes the screen.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Graphics;
using System.Threading.Tasks;

namespace Goals.AllActivities
{
    [Activity(Label = "Network")]
    public class NetworkActivity : Activity
    {
        /// <summary>
        /// Created fresh in OnCreate just before parsing; ParseAndDisplay appends to it, so it must
        /// exist first.
        /// </summary>
        List<Model.ListModel> networklist;
        Class.SessionLogin sm;
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.Network);
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#F04A3C")));
            ProgressDialog mDialog = new ProgressDialog(this);
            mDialog.SetMessage("Loading data...");
            mDialog.SetCancelable(false);
            mDialog.Show();

            ImageView imgback = (ImageView)FindViewById(Resource.Id.imgback);
            LinearLayout lnrlout = (LinearLayout)FindViewById(Resource.Id.ads);
            // The banner is built with the shared Utility.con context rather than this activity.
            Android.Gms.Ads.AdView banner = Utility.CallBanner(Utility.con);
            lnrlout.AddView(banner);
            imgback.Alpha = 0.5f;

            imgback.Click += (obj, evt) =>
            {

                return;
            };

            networklist = new List<Model.ListModel>();

            string url = Utility.API_URL + "Royal/wap_akhj/Team_Tree";
            sm = new Class.SessionLogin(Utility.con);
            Org.Json.JSONObject postData = new Org.Json.JSONObject();
            postData.Put("TREEUSERID", sm.getSavedUserId());
            string response = await Utility.GetPostDataasync(url, postData);
            // Awaited before the adapter is created, so the grid is bound to the filled list.
            await ParseAndDisplay(response);

            Adapter.NetworkAdapter adapter = new Adapter.NetworkAdapter(networklist, this);
            var listView = FindViewById<GridView>(Resource.Id.listview_network);
            // Two columns, so for example five team members take three rows.
            listView.NumColumns = 2;
            listView.Adapter = adapter;

            mDialog.Dismiss();

        }
        /// <summary>
        /// Every Childs element needs mUsr, mUsrName and child. A missing key throws JSONException,
        /// which ends the loop, keeps the entries already added and shows a toast.
        /// </summary>
        private async Task ParseAndDisplay(String json)
        {
            try
            {
                Org.Json.JSONObject js = new Org.Json.JSONObject(json);
                Org.Json.JSONArray array = js.GetJSONArray("Childs");
                if (array != null)
                {
                    for (int i = 0; i < array.Length(); i++)
                    {
                        Org.Json.JSONObject c = array.GetJSONObject(i);
                        Model.ListModel list = new Model.ListModel();
                        list.ChildId = c.GetString("mUsr");
                        list.ChildName = c.GetString("mUsrName");
                        list.child = c.GetString("child");
                        networklist.Add(list);
                    }
                }
            }
            catch (Org.Json.JSONException e)
            {
                e.PrintStackTrace();
                Toast.MakeText(this, "Something went wrong", ToastLength.Short).Show();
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
