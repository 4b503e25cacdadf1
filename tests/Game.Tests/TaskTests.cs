using Servers.Game;
using Xunit;

// Tasks (job 36): a finished task is turned in once for its rewards; an unfinished one's "go" opens its panel.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class TaskTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public TaskTests(InCity city) => this.city = city;

    [Fact]
    public void A_TheFinishedLevelTaskIsTurnedInAndTheNextGoesToItsPanel()
    {
        city.Click("SignInPanel/btnClose");
        city.Click("TaskBtn");
        Assert.Equal("[00ff00]30/30", city.Text("TaskPanel/ScrollView/taskGrid/0/taskProgressLabel"));
        long gold = city.Role.Res.gold;
        city.Screen.Frames(1);  // the rows wire their buttons at Start
        city.Click("TaskPanel/ScrollView/taskGrid/0/btnCommit");
        city.Idle();
        // The reward's exp brings level 31, which the next task counts and the daily chores open at.
        city.Until(() => city.Text("TaskPanel/ScrollView/taskGrid/0/taskProgressLabel") == "[ff0000]31/32");
        Assert.Equal(gold + 30000, city.Role.Res.gold);
        Assert.Equal(31, city.Role.Info.lv);
        city.Screen.Frames(1);
        city.Click("TaskPanel/ScrollView/taskGrid/0/btnGo");
        Assert.True(city.Screen.Until("DailyTaskPanel"));
    }

    [Fact]
    public void B_AnUnfinishedTaskIsRefused()
    {
        TaskCGMessage.CG_Task_CommitTask(2);
        city.Until(() => city.Screen.Tree().Contains("This task is not finished yet."));
        Assert.Equal(31, city.Role.Info.lv);
    }
}
