/*
 * Builds the main menu, where each row in the layout gets a click handler. Rows open another
 * screen, an external link, the store page, or a share sheet. Navigation rows start
 * taskListActivity, Recharge_Activity, HistoryActivity or NetworkActivity, and link rows pass
 * Utility URLs to openUrl. Logout clears the login session and the static user fields before
 * starting MainActivity. Both Up and Back open NotificationActivity instead of finishing this
 * screen.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Threading.Tasks;
using Android.Graphics;

namespace Goals.AllActivities
{
    /// <summary>
    /// Displays menu page with options like task list, recharge, history, network, sharing and logout.
    /// </summary>

    [Activity(Label = "Menu")]
    public class MenuActivity : Activity
    {
        /// <summary>
        /// Login session created in OnCreate; share reads the referral code from it and logout
        /// clears it.
        /// </summary>
        Class.SessionLogin sm;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.menu);
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#F04A3C")));
            LinearLayout ln_task_list = FindViewById<LinearLayout>(Resource.Id.task_list);
            LinearLayout ln_recharge = FindViewById<LinearLayout>(Resource.Id.recharge);
            LinearLayout ln_trans_hist = FindViewById<LinearLayout>(Resource.Id.trans_hist);
            LinearLayout ln_merchant = FindViewById<LinearLayout>(Resource.Id.merchant);
            LinearLayout ln_rating = FindViewById<LinearLayout>(Resource.Id.rating);
            LinearLayout ln_share_app = FindViewById<LinearLayout>(Resource.Id.share_app);
            LinearLayout ln_subscribe = FindViewById<LinearLayout>(Resource.Id.subscribe);
            LinearLayout ln_join_tele = FindViewById<LinearLayout>(Resource.Id.join_tele);
            LinearLayout ln_policy = FindViewById<LinearLayout>(Resource.Id.policy);
            LinearLayout ln_logout = FindViewById<LinearLayout>(Resource.Id.logout);
            sm = new Class.SessionLogin(this);
            // A single non-cancelable dialog shared by the four navigation rows, shown around each
            // StartActivity call.
            ProgressDialog mDialog = new ProgressDialog(this);
            mDialog.SetMessage("Loading data...");
            mDialog.SetCancelable(false);

            //Task List
            ln_task_list.Click += (obj, evt) =>
            {
                mDialog.Show();
                this.StartActivity(typeof(taskListActivity));
                mDialog.Dismiss();
            };

            //Recharge
            ln_recharge.Click += (obj, evt) =>
            {
                mDialog.Show();

                this.StartActivity(typeof(Recharge_Activity));
                mDialog.Dismiss();
            };
            // Transation History
            ln_trans_hist.Click += (obj, evt) =>
            {
                mDialog.Show();

                this.StartActivity(typeof(HistoryActivity));
                mDialog.Dismiss();
            };
            //Merchant
            ln_merchant.Click += (obj, evt) =>
            {
                mDialog.Show();

                this.StartActivity(typeof(NetworkActivity));
                mDialog.Dismiss();
            };


            //Rate Us
            ln_rating.Click += (obj, evt) =>
            {


                // Store listing URL built from this app's package name, so it always matches the
                // installed package.
                var url = "https://play.google.com/store/apps/details?id=" + this.PackageName;
                RateUs(url);
            };
            //Share App
            ln_share_app.Click += (obj, evt) =>
            {
                share();
            };

            //Subscribe
            ln_subscribe.Click += (obj, evt) =>
            {
                openUrl(Utility.subscribe);
            };

            //JoinTelegram
            ln_join_tele.Click += (obj, evt) =>
            {
                openUrl(Utility.JoinTelegram);
            };



            //Privacy Policy
            ln_policy.Click += (obj, evt) =>
            {
                openUrl(Utility.Privacy);
            };

            //logOut
            ln_logout.Click += (obj, evt) =>
            {
                // The session is cleared first and the static Utility fields are reset next, so
                // neither holds the previous user when MainActivity starts.
                sm.clearSession();
                Utility.UserId = "";
                Utility.UsrReferal = "";
                Utility.UserName = "";
                this.StartActivity(typeof(AllActivities.MainActivity));
            };


        }
        /// <summary>
        /// Opens a URL with an ACTION_VIEW intent. Unlike RateUs, it does not catch
        /// ActivityNotFoundException, so a URL that no app handles raises from StartActivity.
        /// </summary>
        private void openUrl(String url)
        {
            Android.Net.Uri uriUrl = Android.Net.Uri.Parse(url);
            Intent launchBrowser = new Intent(Intent.ActionView, uriUrl);
            this.StartActivity(launchBrowser);

        }
        private void share()
        {
            // The referral code comes from the session saved at login.
            string referral = sm.getKEY_Referral();
            string t1 = "Refer to your Friend with referral code= " + referral + " and get Free mobile Recharge ";
            string t2 = "Download app:";
            Intent sharingIntent = new Intent(Android.Content.Intent.ActionSend);
            sharingIntent.SetType("text/plain");
            sharingIntent.PutExtra(Android.Content.Intent.ExtraSubject, "Goals");
            // Text is t1 + t2 + link. For referral ABC it reads "…referral code= ABC and get Free
            // mobile Recharge Download app:" followed by the store URL.
            sharingIntent.PutExtra(Android.Content.Intent.ExtraText, t1 + t2 + "https://play.google.com/store/apps/details?id=" + this.PackageName);
            // The chooser lets the user pick the app that receives the shared text.
            this.StartActivity(Intent.CreateChooser(sharingIntent, "Share link!"));
        }
        /// <summary>
        /// Runs synchronously and wraps the outcome with Task.FromResult. It returns true once
        /// StartActivity returns, and false when no activity can handle the URI.
        /// </summary>
        public Task<bool> RateUs(String uri)
        {
            bool launched = false;
            try
            {
                Android.Net.Uri uriUrl = Android.Net.Uri.Parse(uri);
                Intent launchBrowser = new Intent(Intent.ActionView, uriUrl);
                StartActivity(launchBrowser);
                launched = true;
            }
            catch (ActivityNotFoundException)
            {
                launched = false;
            }
            return Task.FromResult(launched);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch
               (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Up starts a new NotificationActivity on top of this screen rather than
                    // finishing it.
                    Intent intent = new Intent(this, typeof(NotificationActivity));
                    StartActivity(intent);
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }

        }
        /// <summary>
        /// Base is not called, so Back keeps this screen in the stack and starts
        /// NotificationActivity above it.
        /// </summary>
        public override void OnBackPressed()
        {

            Intent intent = new Intent(this, typeof(NotificationActivity));
            StartActivity(intent);
        }
    }
}
