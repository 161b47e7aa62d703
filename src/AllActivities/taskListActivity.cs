/*
 * Screen that loads the signed-in user's tasks and opens one on tap. OnCreate shows a blocking
 * progress dialog, posts the saved USERID to the tasklist endpoint, fills TaskList from the
 * "tasklist" JSON array, then binds it to the grid through TaskViewListAdapter. Tapping a cell
 * starts TaskActivity with that entry as the integer extra "taskno". Both the up button and back
 * lead to MenuActivity.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using System.Threading.Tasks;
using Goals.Adapter;
using System.Collections.Generic;
using Goals.Class;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Graphics;
using Org.Json;

namespace Goals.AllActivities
{
    [Activity(Label = "task List")]
    public class taskListActivity : Activity
    {
        List<string> TaskList;
        /// <summary>
        /// Being async void, OnCreate returns to Android at the first await and the rest resumes on
        /// the UI thread once the response arrives; the non-cancelable dialog keeps the screen
        /// blocked until then.
        /// </summary>
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.tasklist);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#F04A3C")));
            TaskList = new List<string>();
            var url = Utility.API_URL + "Lucia/chu_kiy/tasklist";

            var mDialog = new ProgressDialog(this);
            mDialog.SetMessage("Loading data...");
            mDialog.SetCancelable(false);
            mDialog.Show();

            SessionLogin login = new SessionLogin(this);
            JSONObject jsonParams = new JSONObject();
            jsonParams.Put("USERID", login.getSavedUserId());
            string response = await Utility.GetPostDataasync(url, jsonParams);
            await ParseAndDisplay(response);
            // The adapter is built only after parsing, so its first Count already reflects every
            // parsed task.
            GridView listView = FindViewById<GridView>(Resource.Id.tasklistview);
            TaskViewListAdapter nAdapter = new TaskViewListAdapter(TaskList, this);
            listView.Adapter = nAdapter;

            listView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                // The dialog is shown and dismissed within the same handler, before TaskActivity's
                // screen appears.
                mDialog.Show();
                // Convert.ToInt32 throws FormatException if the entry is not a whole number: "3"
                // gives 3, but "3a" throws.
                int taskno = Convert.ToInt32(TaskList[e.Position]);
                Intent intent = new Intent(this, typeof(TaskActivity));
                intent.PutExtra("taskno", taskno);
                StartActivity(intent);
                mDialog.Dismiss();
            };

            mDialog.Dismiss();
        }
        /// <summary>
        /// Contains no await, so it finishes synchronously. A malformed body or a missing
        /// "tasklist" key throws JSONException, which is caught here and toasted; the list stays
        /// empty, so the grid shows no items.
        /// </summary>
        private async Task ParseAndDisplay(string json)
        {
            try
            {
                JSONObject jsonObject = new JSONObject(json);
                JSONArray responseArray = jsonObject.GetJSONArray("tasklist");

                if (responseArray != null)
                {
                    for (int i = 0; i < responseArray.Length(); i++)
                    {
                        TaskList.Add(responseArray.GetString(i));
                       
                    }
                }

            }
            catch (JSONException e)
            {
                e.PrintStackTrace();
                Toast.MakeText(this, "Something went wrong", ToastLength.Short).Show();
            }
        }
       
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Intent intent = new Intent(this, typeof(MenuActivity));
                    StartActivity(intent);
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// base.OnBackPressed is not called, so back does not finish this activity; MenuActivity is
        /// opened above it instead, the same as the Home case.
        /// </summary>
        public override void OnBackPressed()
        {
            Intent intent = new Intent(this, typeof(MenuActivity));
            StartActivity(intent);
        }
    }
}
