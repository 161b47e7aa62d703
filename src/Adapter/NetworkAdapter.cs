/*
 * Binds a list of ListModel entries to the rows of a list view. Count gives the number of rows.
 * For each position, GetView inflates the networklist layout and fills three text views from that
 * entry's child, ChildName and ChildId.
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


    /// <summary>
    /// Each row comes from a fresh inflation and convertView is not reused, so nothing from an
    /// earlier row carries over into a new one.
    /// </summary>
    internal class NetworkAdapter : BaseAdapter
    {
        Context context;
        private List<ListModel> _networkList;
        private Activity _activity;

        public NetworkAdapter(List<ListModel> ntList, Activity activity)
        {
            context = activity;
            _networkList = ntList;
            this._activity = activity;
        }

        /// <summary>
        /// Returns the position itself, converted to a Java object, rather than the ListModel
        /// entry; code that needs the data indexes the list it passed in.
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

            View view = inflater.Inflate(Resource.Layout.networklist, parent, false);

            var textUserlist = view.FindViewById<TextView>(Resource.Id.networkUser);
            var textUsername = view.FindViewById<TextView>(Resource.Id.Usernamenetworklist);
            var textjoindate = view.FindViewById<TextView>(Resource.Id.joiningdatelist);
            // The view with id joiningdatelist displays the child's id.
            textjoindate.Text = _networkList[position].ChildId;
            textUsername.Text = _networkList[position].ChildName;
            textUserlist.Text = _networkList[position].child;
            return view;
        }


        public override int Count
        {
            get { return _networkList.Count; }
        }



    }
}
