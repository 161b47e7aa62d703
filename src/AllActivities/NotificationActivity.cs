/*
 * Shows notice texts fetched from the notification endpoint, with an OK button that leads to
 * MenuActivity. The request is posted with no body data, and each 'Note' in the Notificationlist
 * array is added to NewsList. The grid adapter is created only after parsing finishes. Up
 * navigation is turned off here, and Back asks for exit confirmation the same way the login screen
 * does.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Java.Net;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Goals.AllActivities
{
    /// <summary>
    /// Displays Notifications
    /// </summary>

    [Activity(Label = "Notification")]
    public class NotificationActivity : Activity
    {
        /// <summary>
        /// Plain note strings, filled by ParseAndDisplay before the adapter is built over them.
        /// </summary>
        List<string> NewsList;
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.NewsLayout);
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            ActionBar.SetHomeButtonEnabled(false);
            ActionBar.SetDisplayHomeAsUpEnabled(false);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#F04A3C")));
            NewsList = new List<string>();

            string url = Utility.API_URL + "Luquida/huh_gij/intima_tion";
            ProgressDialog mDialog = new ProgressDialog(this);
            mDialog.SetMessage("Loading data...");
            mDialog.SetCancelable(false);
            mDialog.Show();

            // Null is passed as the post data because this request sends no user fields.
            string response = await Utility.GetPostDataasync(url, null);
            await ParseAndDisplay(response);
            Adapter.NewsAdapter adapter = new Adapter.NewsAdapter(NewsList, this);
            var gridView = FindViewById<GridView>(Resource.Id.gridNews);
            gridView.Adapter = adapter;


            Button bt = (Button)FindViewById(Resource.Id.ok);
            bt.Click += (object sender, System.EventArgs e) =>
            {
                // OK starts MenuActivity without finishing this screen; MenuActivity's Back and Up
                // lead here again by starting a new instance.
                base.StartActivity(typeof(MenuActivity));


            };

            mDialog.Dismiss();

        }
        private async Task ParseAndDisplay(String json)
        {
            try
            {
                Org.Json.JSONObject js = new Org.Json.JSONObject(json);
                // A missing Notificationlist key throws JSONException, which is caught below, and
                // the grid then shows no items.
                Org.Json.JSONArray array = js.GetJSONArray("Notificationlist");
                if (array != null)
                {
                    for (int i = 0; i < array.Length(); i++)
                    {
                        Org.Json.JSONObject c = array.GetJSONObject(i);

                        NewsList.Add(c.GetString("Note"));
                    }
                }
            }
            catch (Org.Json.JSONException e)
            {
                e.PrintStackTrace();
                Toast.MakeText(this, "Something went wrong", ToastLength.Short).Show();
            }

        }
        /// <summary>
        /// Back shows the same non-cancelable exit dialog as the login screen instead of closing.
        /// </summary>
        public override void OnBackPressed()
        {

            LayoutInflater mInflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);

            View view = mInflater.Inflate(Resource.Layout.dialog_exit, null);
            var YES_Button = (Button)view.FindViewById(Resource.Id.btn_yes);
            var NO_Button = (Button)view.FindViewById(Resource.Id.btn_no);

            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetView(view);


            alert.SetCancelable(false);
            AlertDialog dialog = alert.Create();

            dialog.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.ParseColor("#00000000")));


            dialog.Show();

            YES_Button.Click += delegate
            {
                // FinishAffinity closes this activity and every activity below it in the same
                // task.
                this.FinishAffinity();
            };


            NO_Button.Click += delegate
            {


                dialog.Dismiss();

            };
        }
    }
}
