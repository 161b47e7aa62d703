/*
 * Renders payment request history: each PaytmModel becomes a row in the paytmhistoryadapter layout
 * showing the amount with a rupee sign, the No value, a status word and a reformatted date. The
 * date string is parsed on every GetView call, so each entry's Date must follow the server format
 * for its row to appear.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Goals.Model;

namespace Goals.Adapter
{


    internal class PaytmHistoryAdapter : BaseAdapter
    {
        Context context;
        private List<PaytmModel> _historyList;
        private Activity _activity;

        /// <summary>
        /// The context argument is the one used to get the inflater; the activity is stored
        /// separately.
        /// </summary>
        public PaytmHistoryAdapter(Context context, List<PaytmModel> historyList, Activity activity)
        {
            this.context = context;
            _historyList = historyList;
            this._activity = activity;
        }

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

            View view = inflater.Inflate(Resource.Layout.paytmhistoryadapter, parent, false);

            var textviewprice = view.FindViewById<TextView>(Resource.Id.price);
            var textviewCount = view.FindViewById<TextView>(Resource.Id.counttrXn);
            var textvStatus = view.FindViewById<TextView>(Resource.Id.actionType);
            var textviewdate = view.FindViewById<TextView>(Resource.Id.actDate);
            // IsGiven true shows "Success" and false shows "Pending"; there is no third state.
            bool isGiven = _historyList[position].IsGiven;
            // Date must match "dd-MM-yyyy hh:mm tt" exactly, with the invariant AM/PM marker that the
            // server sends. Otherwise a FormatException escapes GetView and stops the list from
            // drawing.
            System.DateTime dt = System.DateTime.ParseExact(_historyList[position].Date, "dd-MM-yyyy hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
            


            if (isGiven)
            {
                textvStatus.Text = "Success";
            }
            else
            {
                textvStatus.Text = "Pending";
            }

            // The parsed time is written back in the device culture's default date and time
            // pattern, which includes seconds, so the shown text can differ from the server's
            // string.
            textviewdate.Text = dt.ToString();
            // The amount is joined as-is after the rupee sign and a space, with no number
            // formatting.
            textviewprice.Text = "₹ " + _historyList[position].ReqstAmt;
            textviewCount.Text = _historyList[position].No;
            return view;
        }


        public override int Count
        {
            get { return _historyList.Count; }
        }

    }

    internal class PaytmHistoryAdapterViewHolder : Java.Lang.Object
    {
    }
}
