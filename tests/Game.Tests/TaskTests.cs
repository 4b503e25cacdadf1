using Servers.Game;
using Xunit;

// Tasks: a finished task is turned in once for its rewards; an unfinished one's "go" opens its panel.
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
        city.Until(() => city.Screen.Tree().Contains("该任务尚未完成"));
        Assert.Equal(31, city.Role.Info.lv);
    }

    [Fact]
    public void C_ALevelUpPushesTheTasksAndTheStamina()
    {
        // Exp that brings level 32: the level task is finished at once, and the level-up note counts from the stamina and energy the role had.
        int physical = city.Role.Physical.physical, energy = city.Role.Physical.energy;
        city.Role.AddExp(96100 - city.Role.Info.curExp);
        SystemCGMessage.CG_Sys_GetTime();
        city.Until(() => city.Screen.Find("LevelUpNotepanel/okButton") != null);
        Assert.Equal(physical.ToString(), city.Text("LevelUpNotepanel/labelGroup/labelStrengthFrom"));
        Assert.Equal(energy.ToString(), city.Text("LevelUpNotepanel/labelGroup/labelEnergyFrom"));
        city.Click("LevelUpNotepanel/okButton");
        city.Until(() => city.Text("TaskPanel/ScrollView/taskGrid/0/taskProgressLabel") == "[00ff00]32/32");
    }
}
