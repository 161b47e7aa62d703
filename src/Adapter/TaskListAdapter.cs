/*
 * Lists task identifiers in a grid. Count is the size of the string list, and each GetView
 * inflates tasklistdesign and shows the entry prefixed with "Task".
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Goals.Model;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Graphics;

namespace Goals.Adapter
{


    internal class TaskViewListAdapter : BaseAdapter
    {
        Context context;
        private List<string> _taskList;
        private Activity _activity;

        public TaskViewListAdapter(List<string> taskList, Activity activity)
        {
            this.context = activity;
            _taskList = taskList;
            this._activity = activity;
        }

        /// <summary>
        /// Position stands in for both the item and its id; the activity reads the string straight
        /// from its own list by position.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            LayoutInflater inflater = (LayoutInflater)context
                    .GetSystemService(Context.LayoutInflaterService);

            View view = inflater.Inflate(Resource.Layout.tasklistdesign, parent, false);

            var textviewtask = view.FindViewById<TextView>(Resource.Id.tasklistname);
            // No separator is added, so an entry "3" is shown as "Task3"; the raw string is what
            // the activity later converts to a task number.
            textviewtask.Text = "Task" + _taskList[position];
            return view;
        }


        public override int Count
        {
            get { return _taskList.Count; }
        }

    }

    internal class TaskViewListAdapterViewHolder : Java.Lang.Object
    {
    }
}
