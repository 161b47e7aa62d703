// Written by hand here, as the Xamarin build would have made it from the layouts beside it.
namespace Goals
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int actDate = 2131230720;
            public const int actionType = 2131230721;
            public const int ads = 2131230722;
            public const int btn_no = 2131230723;
            public const int btn_yes = 2131230724;
            public const int btndone = 2131230725;
            public const int btnlogin = 2131230726;
            public const int btnrecharge = 2131230727;
            public const int btnsignup = 2131230728;
            public const int counttrXn = 2131230729;
            public const int gridNews = 2131230730;
            public const int history_list = 2131230731;
            public const int imgback = 2131230732;
            public const int join_tele = 2131230733;
            public const int joiningdatelist = 2131230734;
            public const int lbl_reg = 2131230735;
            public const int lbltask = 2131230736;
            public const int listview_network = 2131230737;
            public const int logout = 2131230738;
            public const int merchant = 2131230739;
            public const int networkUser = 2131230740;
            public const int ok = 2131230741;
            public const int pass = 2131230742;
            public const int policy = 2131230743;
            public const int price = 2131230744;
            public const int rating = 2131230745;
            public const int recharge = 2131230746;
            public const int share_app = 2131230747;
            public const int subscribe = 2131230748;
            public const int task_list = 2131230749;
            public const int tasklistname = 2131230750;
            public const int tasklistview = 2131230751;
            public const int textViewTitle = 2131230752;
            public const int trans_hist = 2131230753;
            public const int txtamount = 2131230754;
            public const int txtmobile = 2131230755;
            public const int txtname = 2131230756;
            public const int txtpassword = 2131230757;
            public const int txtreferal = 2131230758;
            public const int uname = 2131230759;
            public const int Usernamenetworklist = 2131230760;
        }

        public partial class Layout
        {
            public const int dialog_exit = 2130903040;
            public const int History = 2130903041;
            public const int login = 2130903042;
            public const int menu = 2130903043;
            public const int Network = 2130903044;
            public const int networklist = 2130903045;
            public const int news_design = 2130903046;
            public const int NewsLayout = 2130903047;
            public const int paytmhistoryadapter = 2130903048;
            public const int recharge_request = 2130903049;
            public const int signup = 2130903050;
            public const int task = 2130903051;
            public const int tasklist = 2130903052;
            public const int tasklistdesign = 2130903053;
        }
    }
}
