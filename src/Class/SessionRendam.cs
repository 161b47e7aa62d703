using Android.Content;

namespace Goals.Class
{
    /// <summary>
    /// The random key made at login, kept in shared preferences
    /// </summary>
    public class SessionRendam
    {
        ISharedPreferences pref;

        public SessionRendam(Context context)
        {
            pref = context.GetSharedPreferences("RendamSession", FileCreationMode.Private);
        }

        public void setRandomKey(string key) { pref.Edit().PutString("RandomKey", key).Commit(); }
        public string getRandomKey() { return pref.GetString("RandomKey", ""); }
    }
}
