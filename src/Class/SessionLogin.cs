/*
 * Wraps the "LoginSession" shared preferences. Each setter writes one key and commits at once,
 * each getter gives an empty string or false when its key is absent, and clearSession empties the
 * whole file.
 */
using Android.Content;

namespace Goals.Class
{
    /// <summary>
    /// The logged in member, kept in shared preferences
    /// </summary>
    public class SessionLogin
    {
        ISharedPreferences pref;
        ISharedPreferencesEditor editor;

        public SessionLogin(Context context)
        {
            pref = context.GetSharedPreferences("LoginSession", FileCreationMode.Private);
            // One editor is kept for the object's life and reused by every setter.
            editor = pref.Edit();
        }

        public void setSavedPassword(string password) { editor.PutString("Password", password); editor.Commit(); }
        public void setSavedUserName(string userName) { editor.PutString("UserName", userName); editor.Commit(); }
        public void setSavedUserId(string userId) { editor.PutString("UserId", userId); editor.Commit(); }
        public string getSavedUserId() { return pref.GetString("UserId", ""); }
        public void setUserLoggedIn(bool loggedIn) { editor.PutBoolean("LoggedIn", loggedIn); editor.Commit(); }
        public bool isUserLoggedIn() { return pref.GetBoolean("LoggedIn", false); }
        public void setKEY_Referral(string referral) { editor.PutString("Referral", referral); editor.Commit(); }
        public string getKEY_Referral() { return pref.GetString("Referral", ""); }
        /// <summary>
        /// Afterwards isUserLoggedIn gives false, so MainActivity opens the login screen. The
        /// random key lives in other preferences and is left untouched.
        /// </summary>
        public void clearSession() { editor.Clear(); editor.Commit(); }
    }
}
