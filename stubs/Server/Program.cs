// Stand-in for the app's backend server, which can't be had here: keeps members, referrals,
// notifications, tasks and recharge requests in memory, seeded below at start, and answers each of the
// app's POSTs from that store with a JSON object of strings.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

Backend.Build(args).Run();

public static class Backend
{
    record Member(string Id, string Name, string Mobile, string Password, string Parent)
    {
        public string Referral => "GOAL" + Id;
    }

    record Request(string UserId, string No, decimal Amount, DateTime Date, bool IsGiven);

    /// <summary>On http://localhost:5080, unless --urls names other addresses.</summary>
    public static WebApplication Build(string[] args)
    {
        var members = new List<Member>
        {
            new("1", "Asha", "9000000001", "asha123", null),
            new("2", "Ravi", "9000000002", "ravi123", "1"),
            new("3", "Meena", "9000000003", "meena123", "1"),
            new("4", "Kiran", "9000000004", "kiran123", "2"),
        };
        string[] notes = { "Welcome to Goals!", "Do a task every day to earn free recharges.", "Invite friends with your referral code." };
        int[] tasks = { 1, 2, 3, 4, 5 };
        var done = new HashSet<(string, int)>();
        var requests = new List<Request>
        {
            new("1", "9000000001", 50, DateTime.Now.AddDays(-3), true),
            new("1", "9000000001", 20, DateTime.Now.AddDays(-1), false),
        };

        var app = WebApplication.Create(args);
        if (app.Configuration["urls"] == null) app.Urls.Add("http://localhost:5080");
        object Info(bool ok, string info) => new { flag = ok ? "0" : "1", info };
        void Post(string path, Func<Func<string, string>, object> answer) =>
            app.MapPost(path, (JsonObject body) =>
            {
                lock (members) return Results.Text(JsonSerializer.Serialize(answer(key => body[key]?.ToString() ?? "")), "application/json");
            });

        Post("Joystick/jkl_inm/Check_In", field =>
        {
            Member m = members.Find(x => x.Mobile == field("SIGNMOBILENUMBER") && x.Password == field("SIGNPASSWORD"));
            return m == null ? Info(false, "Invalid mobile number or password") : new { flag = "0", info = "Welcome " + m.Name, mUsr = m.Id, mUsrReferal = m.Referral };
        });
        Post("Joystick/jkl_inm/Sign_Up", field =>
        {
            if (members.Exists(x => x.Mobile == field("SIGNMOBILENUMBER"))) return Info(false, "This mobile number is already registered");
            Member parent = members.Find(x => x.Referral == field("SIGNREFERAL"));
            members.Add(new((members.Count + 1).ToString(), field("SIGNUSERNAME"), field("SIGNMOBILENUMBER"), field("SIGNPASSWORD"), parent?.Id));
            return Info(true, "Account created, please log in");
        });
        Post("Luquida/huh_gij/intima_tion", field => new { Notificationlist = notes.Select(n => new { Note = n }) });
        Post("Lucia/chu_kiy/tasklist", field => new { tasklist = tasks.Where(t => !done.Contains((field("USERID"), t))).Select(t => t.ToString()) });
        Post("Lucia/chu_kiy/task_done", field =>
        {
            bool open = int.TryParse(field("TASKNO"), out int t) && tasks.Contains(t) && done.Add((field("USERID"), t));
            return Info(open, open ? "Task" + t + " done" : "This task is not open for you");
        });
        Post("Glory/haj_rhu/Claim_Request", field =>
        {
            if (!decimal.TryParse(field("WAMOUNT"), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal amount) || amount <= 0) return Info(false, "Please insert a valid amount");
            requests.Add(new(field("WUSERID"), field("WMOBILENUMBER"), amount, DateTime.Now, false));
            return Info(true, "Recharge request sent");
        });
        Post("Glory/haj_rhu/Claim_List", field =>
        {
            var mine = requests.Where(r => r.UserId == field("WUSERID")).ToList();
            if (mine.Count == 0) return Info(false, "No record found");
            return new
            {
                WdAppealList = mine.Select(r => new
                {
                    IsGiven = r.IsGiven ? "true" : "false",
                    r.No,
                    ReqstAmt = r.Amount.ToString(CultureInfo.InvariantCulture),
                    Date = r.Date.ToString("dd-MM-yyyy hh:mm tt", CultureInfo.InvariantCulture),
                }),
            };
        });
        Post("Royal/wap_akhj/Team_Tree", field => new
        {
            Childs = members.Where(m => m.Parent == field("TREEUSERID"))
                .Select(m => new { mUsr = m.Id, mUsrName = m.Name, child = members.Count(c => c.Parent == m.Id).ToString() }),
        });
        return app;
    }
}
