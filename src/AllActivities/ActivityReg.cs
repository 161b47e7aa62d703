/*
 * Registers a new member. When the button is tapped, the name, mobile, password and referral
 * fields are checked, trimmed and posted as a JSON object through Utility.Submit, which toasts the
 * server's reply and closes this screen when its flag is "0".
 */
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;

namespace Goals.AllActivities
{
    /// <summary>
    /// Creates a member account
    /// </summary>

    [Activity(Label = "Create Account")]
    public class ActivityReg : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.signup);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#F04A3C")));
            EditText name = FindViewById<EditText>(Resource.Id.txtname);
            EditText mobile = FindViewById<EditText>(Resource.Id.txtmobile);
            EditText password = FindViewById<EditText>(Resource.Id.txtpassword);
            EditText referal = FindViewById<EditText>(Resource.Id.txtreferal);
            Button btnsignup = FindViewById<Button>(Resource.Id.btnsignup);
            btnsignup.Click += async (obj, evt) =>
            {
                // The referral field is optional and is not checked. The test looks at the raw
                // text, before it is trimmed.
                if (name.Text == "" || mobile.Text == "" || password.Text == "")
                {
                    Toast.MakeText(this, "Please insert name, mobile number and password", ToastLength.Long).Show();
                    return;
                }
                Org.Json.JSONObject postData = new Org.Json.JSONObject();
                postData.Put("SIGNUSERNAME", name.Text.Trim());
                postData.Put("SIGNMOBILENUMBER", mobile.Text.Trim());
                postData.Put("SIGNPASSWORD", password.Text.Trim());
                postData.Put("SIGNREFERAL", referal.Text.Trim());
                // The handler waits here until the reply has been toasted and the screen has
                // possibly been closed.
                await Utility.Submit(this, "Joystick/jkl_inm/Sign_Up", postData);
            };
        }
    }
}
