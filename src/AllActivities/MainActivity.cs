using Android.App;
using Android.OS;

namespace Goals.AllActivities
{
    /// <summary>
    /// Opens the home screen for a member who is logged in, else the login screen
    /// </summary>

    [Activity(Label = "Goals", MainLauncher = true)]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Utility.con = this;
            Class.SessionLogin sm = new Class.SessionLogin(this);
            if (sm.isUserLoggedIn())
            {
                StartActivity(typeof(NotificationActivity));
            }
            else
            {
                StartActivity(typeof(ActivityLogin));
            }
            Finish();
        }
    }
}
