/*
 * Sends a recharge request. On a tap, the mobile number and amount are checked for emptiness, then
 * posted with the saved user id and the saved random key through Utility.Submit, which toasts the
 * reply and closes the screen when its flag is "0". The action bar's Up arrow also closes the
 * screen.
 */
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Goals.AllActivities
{
    /// <summary>
    /// Asks for a mobile recharge
    /// </summary>

    [Activity(Label = "Recharge")]
    public class Recharge_Activity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.recharge_request);
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#F04A3C")));
            EditText mobile = FindViewById<EditText>(Resource.Id.txtmobile);
            EditText amount = FindViewById<EditText>(Resource.Id.txtamount);
            Button btnrecharge = FindViewById<Button>(Resource.Id.btnrecharge);
            btnrecharge.Click += async (obj, evt) =>
            {
                if (mobile.Text == "" || amount.Text == "")
                {
                    Toast.MakeText(this, "Please insert mobile number and amount", ToastLength.Long).Show();
                    return;
                }
                Org.Json.JSONObject postData = new Org.Json.JSONObject();
                // The id is read through Utility.con, so MainActivity must have set it first. With
                // no saved id, an empty string is sent.
                postData.Put("WUSERID", new Class.SessionLogin(Utility.con).getSavedUserId());
                postData.Put("WMOBILENUMBER", mobile.Text.Trim());
                postData.Put("WAMOUNT", amount.Text.Trim());
                // The key comes from the RendamSession preferences that Utility.GetRendamKey
                // fills. If that never ran, an empty string is sent.
                postData.Put("WSPECIALKEY", new Class.SessionRendam(Utility.con).getRandomKey());
                await Utility.Submit(this, "Glory/haj_rhu/Claim_Request", postData);
            };
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch
                (item.ItemId)
            {
                // Up is handled by finishing, which returns to whichever screen started this one.
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
