/*
 * Shows a list of strings as rows. Count is the size of the string list, and GetView inflates
 * news_design for each position and writes that string into its textViewTitle view.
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


    internal class NewsAdapter : BaseAdapter
    {
        Context context;
        private List<string> _newsList;
        private Activity _activity;

        public NewsAdapter(List<string> newsList, Activity activity)
        {
            this.context = activity;
            _newsList = newsList;
            this._activity = activity;
        }

        /// <summary>
        /// Hands back the position instead of the string; GetItemId likewise uses the position as
        /// the row id.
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

            // The inflater comes from the activity given to the constructor; inflating with parent
            // and false gives the row the list's layout params without attaching it, since the
            // list attaches it itself.
            LayoutInflater inflater = (LayoutInflater)context
                    .GetSystemService(Context.LayoutInflaterService);

            View view = inflater.Inflate(Resource.Layout.news_design, parent, false);

            var textviewtitle = view.FindViewById<TextView>(Resource.Id.textViewTitle);
            textviewtitle.Text = _newsList[position];
            return view;
        }


        public override int Count
        {
            get { return _newsList.Count; }
        }

    }

    internal class NewsAdapterViewHolder : Java.Lang.Object
    {
    }
}
