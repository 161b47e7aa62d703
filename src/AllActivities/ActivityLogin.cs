/*
 * Shows the login screen, checks that both fields are filled in, and posts the phone number,
 * password, device identifier and a stored random key to a check-in endpoint on a background task.
 * The reply's flag decides the outcome. "0" copies the user id, referral code and credentials into
 * static Utility fields and the login session, then opens MainActivity and closes this screen.
 * "1", any other value, or a faulted task shows an error toast. Back asks for exit confirmation
 * through a custom dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Threading.Tasks;

namespace Goals.AllActivities
{
    /// <summary>
    /// Used to login user
    /// </summary>

    [Activity(Label = "Login")]
    public class ActivityLogin : Activity
    {
        /// <summary>
        /// Login session store, created only after a successful check-in; it persists the
        /// credentials, user id, referral code and logged-in state.
        /// </summary>
        Class.SessionLogin sm;
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.login);
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            ActionBar.Hide();
            // Stores this activity as the shared context in Utility.con, which HistoryActivity and
            // NetworkActivity later use for their sessions and toasts.
            Utility.con = this;
            Button btnlogin = FindViewById<Button>(Resource.Id.btnlogin);
            EditText uname = FindViewById<EditText>(Resource.Id.uname);
            EditText pass = FindViewById<EditText>(Resource.Id.pass);
            TextView lbl_reg = FindViewById<TextView>(Resource.Id.lbl_reg);
            btnlogin.Click += (obj, evt) =>
            {
                // Only empty or null text is rejected here; the values are trimmed later, when
                // they are encrypted and posted.
                if (uname.Text == "" || pass.Text == "" || uname.Text == null || pass.Text == null)
                {
                    Toast.MakeText(this, "Please insert valid username and password", ToastLength.Long).Show();
                }
                else
                {
                    Class.Encrypt en = new Class.Encrypt();
                    // The trimmed user name is encrypted with the RC2 option, and every '=' is
                    // removed from the result before it is kept in Utility.EncryptedUserName.
                    string s = en.Encrypts(uname.Text.Trim(), Class.Encrypt.CryptoTypes.encTypeRC2);
                    s = s.Replace("=", "");
                    Utility.EncryptedUserName = s;

                    // Both Utility calls run in this order before the session object below is
                    // created and its random key is read into the request.
                    Utility.Getmykey();
                    Utility.GetRendamKey();

                    Class.SessionRendam smr = new Class.SessionRendam(Utility.con);

                    string url = Utility.API_URL + "Joystick/jkl_inm/Check_In";
                    Org.Json.JSONObject postData = new Org.Json.JSONObject();
                    // Request body: the device identifier, the trimmed phone number and password,
                    // and the random key as SIGNALTERNATEKEY.
                    postData.Put("SIGNIMEINUMBER", Utility.IMEI);
                    postData.Put("SIGNMOBILENUMBER", uname.Text.Trim());
                    postData.Put("SIGNPASSWORD", pass.Text.Trim());
                    postData.Put("SIGNALTERNATEKEY", smr.getRandomKey());
                    // Non-cancelable progress dialog that stays up until one of the response
                    // branches or the fault handler dismisses it.
                    ProgressDialog mDialog = new ProgressDialog(this);
                    mDialog.SetMessage("Loading data...");
                    mDialog.SetCancelable(false);
                    mDialog.Show();
                    // The request and JSON parsing run on a thread-pool task, so every UI change
                    // inside it is sent back through RunOnUiThread.
                    var loginTask = Task.Run(async () =>
                    {
                        string response = await Utility.GetPostDataasync(url, postData);

                        Org.Json.JSONObject js = new Org.Json.JSONObject(response);
                        // 'flag' selects the branch. "0" means success and "1" means rejected
                        // credentials; anything else is a generic error. A missing key makes
                        // GetString throw, which faults the task and reaches the continuation
                        // below.
                        string code = js.GetString("flag");
                        if (code == "0")
                        {
                            mDialog.Dismiss();
                            RunOnUiThread(() =>
                            {
                                // The reply's values are copied into static Utility fields so
                                // other screens can read the current user directly.
                                Utility.UsrReferal = js.GetString("mUsrReferal");
                                Utility.UserId = js.GetString("mUsr");
                                Utility.UserName = uname.Text;

                                Toast.MakeText(this, js.GetString("info"), ToastLength.Short).Show();
                                // The referral code saved here is what MenuActivity's share option
                                // later reads back from the session.
                                sm = new Class.SessionLogin(this);
                                sm.setSavedPassword(pass.Text);
                                sm.setSavedUserName(uname.Text);
                                sm.setSavedUserId(js.GetString("mUsr"));
                                sm.setUserLoggedIn(true);
                                sm.setKEY_Referral(Utility.UsrReferal);
                                Intent intentlogin = new Intent(this, typeof(MainActivity));
                                StartActivity(intentlogin);
                                // Finishing removes the login screen from the back stack, so Back
                                // from MainActivity does not return here.
                                Finish();
                            });
                        }
                        else if (code == "1")
                        {
                            mDialog.Dismiss();
                            RunOnUiThread(() =>
                            {
                                Toast.MakeText(this, "Invalid Phone number and Password Please try again....", ToastLength.Short).Show();
                            });
                        }
                        else
                        {
                            mDialog.Dismiss();
                            RunOnUiThread(() =>
                            {
                                Toast.MakeText(this, "Something went wrong", ToastLength.Short).Show();
                            });
                        }
                    });
                    // Runs only when the task faults, for example on a network exception or a JSON
                    // parse error, and reports a generic error.
                    loginTask.ContinueWith(t =>
                    {
                        mDialog.Dismiss();
                        RunOnUiThread(() => Toast.MakeText(this, "Something went wrong", ToastLength.Short).Show());
                    }, TaskContinuationOptions.OnlyOnFaulted);
                }
            };
            //Create Account page
            lbl_reg.Click += (obj, evt) =>
            {

                // Opens registration without finishing, so Back from there returns to this screen.
                this.StartActivity(typeof(ActivityReg));
            };
        }

        /// <summary>
        /// Back does not close the screen directly; it shows a non-cancelable confirmation dialog
        /// built from the dialog_exit layout.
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

            // A fully transparent window background leaves only the inflated layout visible.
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
