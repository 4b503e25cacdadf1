using System;
using System.IO;
using Player;
using Servers.Game;
using Xunit;

// The beginners' guide, on a game server whose new roles start at the guide's first step:
// the newbie battle with its in-battle dialogue and skill drag, the story, the first campaign wave and
// the guide's dialogues in the city; the server keeps each step the client syncs, so a restart resumes
// there; the finished guide leaves the role at the level every role starts at.
public class GuideTests : IDisposable
{
    private readonly GameBoot boot;
    private readonly Commands screen;

    public GuideTests()
    {
        Restart.Game();
        boot = GameBoot.Start(Path.Combine(Path.GetTempPath(), "guide-tests-" + Guid.NewGuid().ToString("N")));
        boot.Game.NewRolesStartTheGuide = true;
        screen = new Commands(boot, TextWriter.Null);
    }

    public void Dispose()
    {
        boot.Stop();
        UnityEngine.PlayerLoop.Reset();
        // This class started the game twice: its ended Mains would still report every later error to
        // the log (a phone's process ends with its game), so they leave the log.
        var field = typeof(UnityEngine.Application).GetField("logMessageReceived", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        foreach (Delegate handler in ((Delegate)field.GetValue(null))?.GetInvocationList() ?? new Delegate[0])
            if (handler.Target is Main)
                UnityEngine.Application.logMessageReceived -= (UnityEngine.Application.LogCallback)handler;
    }

    private Role Role => boot.Game.Role;

    private void Click(string path)
    {
        Assert.True(screen.Until(path, 120), path + " is not on screen:\n" + screen.Tree());
        for (int i = 0; i < 300 && screen.Find("ForceInputPanel") != null; i++)
            screen.Frames(1);
        UICamera.Click(screen.Find(path));
    }

    private string Words()
    {
        Assert.True(screen.Until("DialoguePanel/btnWords", 120), screen.Tree());
        screen.Frames(90);   // the words typed out
        string side = screen.Find("DialoguePanel/leftVersion") != null ? "leftVersion" : "rightVersion";
        return screen.Find("DialoguePanel/" + side + "/labelWords").GetComponent<UILabel>().text;
    }

    private void NextWords(string key)
    {
        Assert.Equal(StormLocalization.Get(key), Words());
        UICamera.Click(screen.Find("DialoguePanel/btnWords"));
        screen.Frames(2);
    }

    /// <summary>The guide's step as the server keeps it, once the client's sync has arrived.</summary>
    private int StepOnServer(int expected)
    {
        for (int i = 0; i < 600 && Role.State<Newguide.Progress>().DetailedStep < expected; i++)
            screen.Frames(1);
        return Role.State<Newguide.Progress>().DetailedStep;
    }

    [Fact]
    public void ANewRolePlaysTheGuideFromTheNewbieBattleIntoTheCityAndARestartResumesAtTheStepReached()
    {
        Click("ChooseLoginTypePanel/btnQuickLogin");
        Click("GuestRegistNotice/btnContinue");
        Click("LoginGamePanel/btnChooseServer");
        Click("gridServerArea/1");
        Click("gridServerDetail/0");
        Click("LoginGamePanel/btnEnterGame");

        // The newbie battle: a hero's bubble and the guide's first group speak as the fight starts; the server keeps the step.
        Assert.Equal(StormLocalization.Get("Dialogue_1_1"), Words());
        Assert.Equal(StormLocalization.Get("Bubble_100000_1"), screen.Find("BubbleDialoguePanel/bubbleItem/lblDes").GetComponent<UILabel>().text);
        NextWords("Dialogue_1_1");
        Assert.Equal(100, Role.GuideStep);
        NextWords("Dialogue_1_2");

        // The finger shows the drag of the first hero's skill from its button onto the enemies' path, the
        // game held still; the player drags it there (the skill's circle where the ray from the battle
        // camera meets the ground) and the skill is cast, which spends its energy.
        Assert.True(screen.Until("BeginnersGuidePanel/guidePointer/dragAnimation"), screen.Tree());
        Assert.Equal(2, StepOnServer(2));
        Assert.Equal(0f, UnityEngine.Time.timeScale);
        Assert.Equal("50/100", screen.Find("UIBattlePanel/energyCtrl/slederText").GetComponent<UILabel>().text);
        Assert.True(UICamera.Drag(screen.Find("BeginnersGuidePanel/guidePointer/clickArea"), screen.Find("Path1/point_1")));
        // The drag ends both steps (two syncs in one frame, which the server may take in either order).
        Assert.InRange(StepOnServer(3), 3, 4);
        Assert.Equal(1, WaveRecord.instance.warReportUser.ds);
        Assert.NotEqual(0f, UnityEngine.Time.timeScale);
        Assert.Equal("20/100", screen.Find("UIBattlePanel/energyCtrl/slederText").GetComponent<UILabel>().text);
        Assert.True(screen.Until("FbJieSuanUIpanel/winPanel/refightBtn", 120), screen.Tree());

        // The story, then the campaign's first wave.
        Click("FbJieSuanUIpanel/winPanel/refightBtn");
        Assert.True(screen.Until("StorytellingPanel/labelText"), screen.Tree());
        screen.Frames(90);
        Assert.Equal(StormLocalization.Get("HistoryStory1"), screen.Find("StorytellingPanel/labelText").GetComponent<UILabel>().text);
        Click("StorytellingPanel/bg");
        Assert.True(screen.Until("UIPostedPanel/btnFighting", 60), screen.Tree());
        Assert.Equal(600, Role.GuideStep);
        for (int i = 0; i < 300 && LoadingManager.IsLoading(); i++)
            screen.Frames(1);
        foreach (string slot in new[] { "0 No Hero", "1 No Hero" })
        {
            Assert.True(screen.Until(slot), screen.Tree());
            Commands.Tap(screen.Find(slot));
            Click("heroGrid/0");
        }
        Click("UIPostedPanel/btnFighting");
        Click("FbJieSuanUIpanel/winPanel/backBtn");

        // In the city the guide goes on with its dialogue; the server keeps the step reached.
        Assert.True(screen.Until("MainCityUIPanel", 60), screen.Tree());
        NextWords("Dialogue_2_1");
        Assert.Equal(600, Role.GuideStep);
        Assert.Equal(2, Role.State<Newguide.Progress>().DetailedStep);

        // A restart here: the city again, the guide's return words, then the step reached.
        Restart.Game();
        boot.Relaunch();
        Click("LoginGamePanel/btnEnterGame");
        NextWords("Dialogue_3_1");
        NextWords("Dialogue_2_1");
        NextWords("Dialogue_2_2");
        Assert.Equal(3, StepOnServer(3));
        NextWords("Dialogue_4_1");

        // The finger points at the campaign's entry (the words' 副本): a tap beside it only flashes the focus on it.
        Assert.True(screen.Until("BeginnersGuidePanel/guidePointer/clickArea"), screen.Tree());
        Assert.Equal(4, StepOnServer(4));
        Click("BeginnersGuidePanel/maskBg");
        screen.Frames(2);
        Assert.NotNull(screen.Find("BeginnersGuidePanel/focusEffect/effect"));
        Assert.NotNull(screen.Find("BeginnersGuidePanel/guidePointer/clickArea"));

        // A tap on it opens the campaign and ends the guide.
        Click("BeginnersGuidePanel/guidePointer/clickArea");
        Assert.True(screen.Until("FbLevelUIPanel"), screen.Tree());
        screen.Frames(5);
        Assert.Null(screen.Find("BeginnersGuidePanel/guidePointer"));
        // Past the group's last step: the forced guide is done (the client syncs one past it, then once more
        // on the last forced group, two requests in one frame), and a next entry starts no guide.
        Assert.InRange(StepOnServer(5), 5, 6);
        // The guide leaves the role where every role starts: the level, and the functions its rows open there.
        Assert.Equal(Role.StartLevel, Role.Info.lv);
        Assert.Equal(Role.StartLevel, RoleDataCenter.roleInfoData.roleInfoBean.lv);
    }
}
