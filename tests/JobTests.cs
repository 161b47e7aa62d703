/*
 * Drives the app end to end through the Phone helpers against one in-memory backend that runs for
 * the whole test process. Each test starts from the launcher, taps and types by view id, and waits
 * with On or Until for the screen or toast it expects. Start resets the device but not the
 * backend, so signups, finished tasks and recharge requests persist between tests. For that reason
 * each test that changes the store uses a member no other test checks.
 */
using System.Globalization;
using System.Linq;
using Android;
using Android.Widget;
using Goals.AllActivities;
using Xunit;
using static Phone;

/// <summary>The jobs of DESIGN.md, as a user goes, from the launcher.</summary>
public class JobTests
{
    /// <summary>
    /// Goes from a fresh start through login and the notification screen's ok button to the menu.
    /// </summary>
    static void LogInToMenu(string mobile, string password)
    {
        Start();
        On<ActivityLogin>();
        LogIn(mobile, password);
        On<NotificationActivity>();
        Tap("ok");
        On<MenuActivity>();
    }

    [Fact]
    public void StartOpensLoginAndLogInOpensHomeWithTheNotesAndStaysLoggedIn()
    {
        Start();
        On<ActivityLogin>();
        Tap("btnlogin");
        Assert.Equal("Please insert valid username and password", Toast());
        LogIn("9000000001", "wrong");
        // The reply comes from the backend later, so Until polls for up to 10 s and also waits for
        // Host.Busy to clear.
        Until(() => Toast().StartsWith("Invalid Phone number and Password"));
        Assert.IsType<ActivityLogin>(Host.Top);
        string backend = Goals.Utility.API_URL;
        // The stub maps no route under "gone/", so the login request fails and the app's error
        // toast shows. The finally block restores the URL for the later steps and tests.
        Goals.Utility.API_URL = backend + "gone/";
        try
        {
            LogIn("9000000001", "asha123");
            Until(() => Toast() == "Something went wrong");
        }
        finally { Goals.Utility.API_URL = backend; }
        LogIn("9000000001", "asha123");
        On<NotificationActivity>();
        // The stub serves three seeded notes.
        Assert.Equal(3, Rows("gridNews").Length);
        Assert.Contains("Welcome to Goals!", Rows("gridNews"));
        // Restart keeps the preferences, so the saved session skips login and opens the
        // notifications again.
        Restart();
        On<NotificationActivity>();
    }

    [Fact]
    public void BackOnLoginAsksNoStaysYesClosesTheApp()
    {
        Start();
        On<ActivityLogin>().OnBackPressed();
        Assert.NotNull(Host.Dialog);
        Tap("btn_no");
        Assert.Null(Host.Dialog);
        Assert.IsType<ActivityLogin>(Host.Top);
        Host.Top.OnBackPressed();
        Tap("btn_yes");
        // Yes empties the activity stack, which closes the app.
        Assert.Empty(Host.Stack);
    }

    [Fact]
    public void CreateAccountRefusesEmptyFieldsAndTakenNumbersThenTheNewMemberLogsIn()
    {
        Start();
        On<ActivityLogin>();
        Tap("lbl_reg");
        On<ActivityReg>();
        Tap("btnsignup");
        Assert.Equal("Please insert name, mobile number and password", Toast());
        Type("txtname", "Nila");
        // This is seeded Ravi's number, so Sign_Up refuses it.
        Type("txtmobile", "9000000002");
        Type("txtpassword", "nila123");
        Tap("btnsignup");
        Until(() => Toast() == "This mobile number is already registered");
        Assert.IsType<ActivityReg>(Host.Top);
        // The refused attempt keeps the typed name and password, so only the number changes.
        Type("txtmobile", "9000000099");
        Tap("btnsignup");
        On<ActivityLogin>();
        Assert.Equal("Account created, please log in", Toast());
        LogIn("9000000099", "nila123");
        On<NotificationActivity>();
    }

    [Fact]
    public void HomeBackAsksAndOkOpensTheMenuWhoseBackAndUpReturnHome()
    {
        Start();
        On<ActivityLogin>();
        LogIn("9000000003", "meena123");
        // No keeps the user on the home screen, and ok then moves on to the menu.
        On<NotificationActivity>().OnBackPressed();
        Tap("btn_no");
        Assert.Null(Host.Dialog);
        Tap("ok");
        // Back from the menu returns home instead of closing the app.
        On<MenuActivity>().OnBackPressed();
        On<NotificationActivity>();
        Tap("ok");
        On<MenuActivity>();
        Host.Up();
        On<NotificationActivity>();
    }

    [Fact]
    public void ATaskDoneLeavesTheTaskList()
    {
        // Ravi (id 2) is used because the done set is never reset, so a finished task stays gone
        // for him for the rest of the run.
        LogInToMenu("9000000002", "ravi123");
        Tap("task_list");
        On<taskListActivity>();
        Assert.Equal(new[] { "Task1", "Task2", "Task3", "Task4", "Task5" }, Rows("tasklistview"));
        ((AdapterView)Host.Find("tasklistview")).PerformItemClick(1);
        Assert.Equal("Task2", ((TextView)On<TaskActivity>().FindViewById(Goals.Resource.Id.lbltask)).Text);
        Tap("btndone");
        On<taskListActivity>();
        Assert.Equal("Task2 done", Toast());
        Host.Top.OnBackPressed();
        On<MenuActivity>();
        Tap("task_list");
        On<taskListActivity>();
        Assert.Equal(new[] { "Task1", "Task3", "Task4", "Task5" }, Rows("tasklistview"));
    }

    [Fact]
    public void RechargeRequestShowsPendingInAHistoryThatWasEmpty()
    {
        // Kiran (id 4) has no seeded requests, so Claim_List answers "No record found".
        LogInToMenu("9000000004", "kiran123");
        Tap("trans_hist");
        On<HistoryActivity>();
        Assert.Equal("No record found", Toast());
        Assert.Empty(Rows("history_list"));
        Host.Up();
        On<MenuActivity>();
        Tap("recharge");
        On<Recharge_Activity>();
        Tap("btnrecharge");
        Assert.Equal("Please insert mobile number and amount", Toast());
        Type("txtmobile", "9000000004");
        // The field is not empty, so the app sends 0, and the backend rejects any amount <= 0.
        Type("txtamount", "0");
        Tap("btnrecharge");
        Until(() => Toast() == "Please insert a valid amount");
        Assert.IsType<Recharge_Activity>(Host.Top);
        Type("txtamount", "12.5");
        Tap("btnrecharge");
        On<MenuActivity>();
        CultureInfo culture = CultureInfo.CurrentCulture;
        // The stub sends the amount as the invariant "12.5". Under es-ES the row must show "12,5",
        // the current culture's form, and the culture is restored afterwards.
        CultureInfo.CurrentCulture = new CultureInfo("es-ES");
        try
        {
            Tap("trans_hist");
            On<HistoryActivity>();
            Assert.StartsWith("Pending | ₹ 12,5 | 9000000004 | ", Assert.Single(Rows("history_list")));
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void HistoryNetworkLinksShareAndLogOut()
    {
        LogInToMenu("9000000001", "asha123");
        Tap("trans_hist");
        On<HistoryActivity>();
        // Asha's seeded 50 request is marked given, so it shows as Success.
        Assert.Contains(Rows("history_list"), r => r.StartsWith("Success | ₹ 50 | 9000000001"));
        Host.Up();
        On<MenuActivity>();
        Tap("merchant");
        On<NetworkActivity>();
        // Asha's children are Ravi (id 2, one child, Kiran) and Meena (id 3, none), shown as name
        // | child count | id.
        Assert.Equal(new[] { "Ravi | 1 | 2", "Meena | 0 | 3" }, Rows("listview_network"));
        Host.Up();
        On<MenuActivity>();
        foreach (string link in new[] { "rating", "subscribe", "join_tele", "policy", "share_app" }) Tap(link);
        Assert.Equal(new[]
        {
            "android.intent.action.VIEW https://play.google.com/store/apps/details?id=com.example.goals",
            "android.intent.action.VIEW https://example.com/subscribe",
            "android.intent.action.VIEW https://example.com/telegram",
            "android.intent.action.VIEW https://example.com/privacy",
        }, Host.Outside.Take(4).Select(i => i.ToString()));
        // The share intent's text carries Asha's code, GOAL plus her id 1.
        Assert.Contains("referral code= GOAL1 ", Host.Outside[4].ToString());
        Tap("logout");
        On<ActivityLogin>();
        // Restart lands on login, so logging out cleared the saved session.
        Restart();
        On<ActivityLogin>();
    }
}
