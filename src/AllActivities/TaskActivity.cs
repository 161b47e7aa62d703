/*
 * Shows the task whose number the starting intent carries as the "taskno" extra. The done button
 * posts the saved user id and that number through Utility.Submit, and Up closes the screen.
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
    /// Shows one task of the task list, and marks it done
    /// </summary>

    [Activity(Label = "Task")]
    public class TaskActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.task);
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetBackgroundDrawable(new ColorDrawable(Color.ParseColor("#F04A3C")));
            // A missing extra gives 0, so the label reads "Task0". For taskno 3 it reads "Task3",
            // with no space.
            int taskno = Intent.GetIntExtra("taskno", 0);
            FindViewById<TextView>(Resource.Id.lbltask).Text = "Task" + taskno;
            Button btndone = FindViewById<Button>(Resource.Id.btndone);
            btndone.Click += async (obj, evt) =>
            {
                Org.Json.JSONObject postData = new Org.Json.JSONObject();
                // The id is read through this screen's own context. The task number is sent as
                // text, e.g. "3", like the other string fields posted.
                postData.Put("USERID", new Class.SessionLogin(this).getSavedUserId());
                postData.Put("TASKNO", taskno.ToString());
                await Utility.Submit(this, "Lucia/chu_kiy/task_done", postData);
            };
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch
                (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
