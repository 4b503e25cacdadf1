using System;
using System.Linq;
using Servers.Game;
using Xunit;

// The mine war: the CityGrabField building's entrance opens GrabMinePanle, whose areas
// list the mines that the server's roles hold; an empty mine's detail occupies it, one an area,
// helps on a held one, sets its hours, gives it up, kicks a helper, or loots it in a replayed fight;
// the log tells each role what happened to its mines and strikes back.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class MineTests : IClassFixture<InCity>
{
    private readonly InCity game;

    public MineTests(InCity game)
    {
        this.game = game;
    }

    [Fact]
    public void A_TheAreasShowTheMinesTheRolesHoldAndAnEmptyOneIsOccupied()
    {
        Open();

        // The normal area's first page: the weakest other role holds its second mine, the rest are empty.
        Others fiora = Others.Of(game.Role.Server).Last();
        game.Until(() => game.Screen.Find("GrabMinePanle/currmineData/mine2/nameLabel")?.GetComponent<UILabel>().text == fiora.Info.name);
        Assert.Equal("Lv." + fiora.Info.lv, game.Text("GrabMinePanle/currmineData/mine2/lvLabel"));
        Assert.NotNull(game.Screen.Find("GrabMinePanle/currmineData/mine1/emptySign"));
        Assert.Equal("空闲", game.Text("GrabMinePanle/mymineData/NormalMine/NormalLabel"));

        // The first mine is empty: occupied for the row's gold, it shows the role as its holder.
        long gold = game.Role.Res.gold;
        game.Click("GrabMinePanle/currmineData/mine1/icon");
        game.Click("GrabMineDetailPanel/Btn_grab2");
        game.Until(() => game.Screen.Find("GrabMineDetailPanel/SelfMark") != null);
        Assert.Equal(game.Role.Info.name, game.Text("GrabMineDetailPanel/NameLabel"));
        Assert.Equal(gold - 1000, game.Role.Res.gold);
        Assert.Equal(game.Role.Info.roleKey, Mine.Of(game.Role.Server)[101].Uid);
        game.Click("GrabMineDetailPanel/btnClose");
        game.Until(() => game.Text("GrabMinePanle/mymineData/NormalMine/NormalLabel") == "开采中");
        Assert.NotNull(game.Screen.Find("GrabMinePanle/currmineData/mine1/selfMark"));

        // A second mine in the same area: the detail panel tells so and sends nothing.
        game.Click("GrabMinePanle/currmineData/mine3/icon");
        game.Click("GrabMineDetailPanel/Btn_grab2");
        game.Until(() => game.Screen.Tree().Contains("已有矿点"));
        Assert.False(Mine.Of(game.Role.Server).ContainsKey(103));
        game.Click("GrabMineDetailPanel/btnClose");

        // The gold area: its two mines, the second held by the next weakest.
        game.Click("GrabMinePanle/btn_gold");
        string next = Others.Of(game.Role.Server)[^2].Info.name;
        game.Until(() => game.Screen.Find("GrabMinePanle/currmineData/mine2/nameLabel")?.GetComponent<UILabel>().text == next);
        Assert.Null(game.Screen.Find("GrabMinePanle/currmineData/mine3"));
        game.Click("GrabMinePanle/btnClose");
    }

    [Fact]
    public void B_TheServerRefusesASecondMineInAnAreaAndAHeldOne()
    {
        long gold = game.Role.Res.gold;
        MineCGMessage.CG_Mine_Occupy(103);
        MineCGMessage.CG_Mine_Occupy(202);
        game.Idle();
        game.Screen.Frames(5);
        Assert.False(Mine.Of(game.Role.Server).ContainsKey(103));
        Assert.NotEqual(game.Role.Info.roleKey, Mine.Of(game.Role.Server)[202].Uid);
        Assert.Equal(gold, game.Role.Res.gold);
    }

    [Fact]
    public void C_AHelperLeavesWithItsShareAndTheOwnersHoursEndTheMine()
    {
        Open();
        // Help on the gold area's held mine: the role is its helper, and the area shows it.
        string evander = Others.Of(game.Role.Server)[^2].Info.name;
        game.Click("GrabMinePanle/btn_gold");
        game.Until(() => game.Text("GrabMinePanle/currmineData/mine2/nameLabel") == evander && game.Screen.Find("GrabMinePanle/currmineData/mine3") == null);
        game.Click("GrabMinePanle/currmineData/mine2/icon");
        game.Click("GrabMineDetailPanel/Btn_grabhelp");
        game.Until(() => game.Screen.Find("GrabMineDetailPanel/HelperContainer/helper1/nameLabel")?.GetComponent<UILabel>().text == game.Role.Info.name);
        Assert.Equal("（ 协助加成10% ）", game.Text("GrabMineDetailPanel/RewardDescLabel"));
        game.Click("GrabMineDetailPanel/btnClose");
        game.Until(() => game.Text("GrabMinePanle/mymineData/GoldMine/GoldLabel") == "协助中");

        // The owner of the normal area's first mine sets six hours; when they are up the mine is
        // free and the owner has its yield: 120 a minute for 360 minutes.
        game.Click("GrabMinePanle/btn_normal");
        game.Until(() => game.Screen.Find("GrabMinePanle/currmineData/mine4") != null);
        game.Click("GrabMinePanle/currmineData/mine1/icon");
        game.Until(() => game.Screen.Find("GrabMineDetailPanel/SelfMark") != null);
        game.Click("GrabMineDetailPanel/Btn_set");
        game.Click("GrabMineSetTimePanel/Button_add");
        game.Click("GrabMineSetTimePanel/btnOK");
        game.Until(() => Mine.Of(game.Role.Server)[101].SetTime == 6);
        game.Click("GrabMineDetailPanel/btnClose");
        int mineral = game.Role.Res.mineral;
        game.Role.Server.ClockShift += TimeSpan.FromHours(6);
        game.Click("GrabMinePanle/btnGrabInfo");
        game.Until(() => game.Screen.Tree().Contains("开采结束，获得43200矿石"));
        Assert.Equal(mineral + 43200, game.Role.Res.mineral);
        Assert.False(Mine.Of(game.Role.Server).ContainsKey(101));
        game.Click("GrabMineMessagePanel/btnClose");

        // The helper leaves with the constant row's fifth of the owner's yield.
        mineral = game.Role.Res.mineral;
        Mine.Holding held = Mine.Of(game.Role.Server)[202];
        int share = Mine.Yield(game.Role.Server, StaticDataCenter.GetMineDataByID(202), held).output / 5;
        game.Click("GrabMinePanle/btn_gold");
        game.Until(() => game.Screen.Find("GrabMinePanle/currmineData/mine3") == null);
        game.Click("GrabMinePanle/currmineData/mine2/icon");
        game.Until(() => game.Screen.Find("GrabMineDetailPanel/Btn_cancel/leaveLabel") != null);
        game.Click("GrabMineDetailPanel/Btn_cancel");
        game.Click("UILogPanel/OKBtn");
        game.Until(() => held.Helpers.Count == 0);
        Assert.InRange(game.Role.Res.mineral - mineral, share, share + 40);
        game.Click("GrabMineDetailPanel/btnClose");
        game.Click("GrabMinePanle/btnClose");
    }

    [Fact]
    public void D_ALootWonTakesTheMineAndTheRobbedStrikesBackFromTheLog()
    {
        Strong(game.Role, 20000);
        Open();
        game.Click("GrabMinePanle/btn_normal");
        game.Until(() => game.Screen.Find("GrabMinePanle/currmineData/mine4") != null);
        // Looting the weakest role's mine: the replay, won, takes it and the robbable share.
        long fiora = Mine.Of(game.Role.Server)[102].Uid;
        int mineral = game.Role.Res.mineral;
        game.Click("GrabMinePanle/currmineData/mine2/icon");
        game.Click("GrabMineDetailPanel/Btn_grab");
        Assert.True(game.Screen.Until("PVPResultPanel/backBtn", 60), game.Screen.Tree());
        Assert.NotNull(game.Screen.Find("PVPResultPanel/winOBJ"));
        Assert.Equal("抢矿成功", game.Text("PVPResultPanel/lblPvpGrabMine"));
        Assert.True(game.Role.Res.mineral > mineral);
        Back();
        game.Until(() => game.Screen.Find("GrabMinePanle/mymineData/NormalMine/NormalLabel")?.GetComponent<UILabel>().text == "开采中");
        Assert.Equal(game.Role.Info.roleKey, Mine.Of(game.Role.Server)[102].Uid);
        Assert.NotEqual(fiora, game.Role.Info.roleKey);

        // Another player takes it; the role's log tells so, and its strike back wins it again.
        Role rival = game.Role.Server.RoleOf("777001");
        foreach (int heroId in new[] { 101, 102, 103 })
            Heroes.Add(rival, heroId);
        Strong(rival, 50000);
        Assert.Equal(Mine.LootWon, Mine.Attack(rival, 102, game.Role.Info.roleKey, Mine.LootWon).result.status);
        Strong(rival, 1);
        game.Screen.Frames(41 * 30); // the mine panel asks for its page every 40 seconds
        Assert.DoesNotContain(GrabMineDataCenter.CurrentMineMsg.infoList, i => i.mineId == 102);
        game.Click("GrabMinePanle/btnGrabInfo");
        game.Until(() => game.Screen.Find("myMsgPage/ScrollView/grid").GetComponentsInChildren<GrabMineMessageMyItem>().Any(i => i.objFightBtn.gameObject.activeInHierarchy));
        GrabMineMessageMyItem robbed = game.Screen.Find("myMsgPage/ScrollView/grid").GetComponentsInChildren<GrabMineMessageMyItem>().Single(i => i.objFightBtn.gameObject.activeInHierarchy);
        Assert.Equal("矿点被夺", robbed.lblTitle.text);
        game.Click("grid/" + robbed.name + "/ObjMailType2/objFightBtn");
        Assert.True(game.Screen.Until("PVPResultPanel/backBtn", 60), game.Screen.Tree());
        Assert.NotNull(game.Screen.Find("PVPResultPanel/winOBJ"));
        Assert.Equal(game.Role.Info.roleKey, Mine.Of(game.Role.Server)[102].Uid);
        Back();

        // Ten minutes on, one of the other roles helps on the mine by itself; the owner kicks it.
        game.Role.Server.ClockShift += TimeSpan.FromMinutes(Mine.OthersHelpAfter);
        game.Until(() => game.Screen.Find("GrabMinePanle/currmineData/mine2/nameLabel")?.GetComponent<UILabel>().text == game.Role.Info.name);
        game.Click("GrabMinePanle/currmineData/mine2/icon");
        game.Until(() => Others.Get(game.Role.Server, Mine.Of(game.Role.Server)[102].Helpers.FirstOrDefault()?.uid ?? 0) != null);
        game.Until(() => game.Screen.Find("GrabMineDetailPanel/HelperContainer/helper1/nameLabel")?.GetComponent<UILabel>().text == Mine.Of(game.Role.Server)[102].Helpers[0].name);
        game.Click("GrabMineDetailPanel/HelperContainer/helper1/removeBtn");
        game.Click("UILogPanel/OKBtn");
        game.Until(() => Mine.Of(game.Role.Server)[102].Helpers.Count == 0);
        game.Click("GrabMineDetailPanel/btnClose");
        game.Click("GrabMinePanle/btnClose");
    }

    private void Open()
    {
        // The mine war opens at level 35 (below it the building only tells so: CityTests).
        for (int i = 0; i < 20 && game.Role.Info.lv < 35; i++)
            game.Role.AddExp(90000);
        SystemCGMessage.CG_Sys_GetTime();
        game.Until(() => RoleDataCenter.IsFunctionOpened(96));
        if (game.Screen.Find("CompetitiveEntranceUIpanel/scrollView/grid/0") == null)
            game.Click("SceneUIPanelCity/CityGrabField");
        game.Click("CompetitiveEntranceUIpanel/scrollView/grid/0");
        game.Until(() => game.Screen.Find("GrabMinePanle/currmineData/mine1") != null);
    }

    /// <summary>Back from a fight to the mines (the city first shows the functions that the levels gained opened, if any).</summary>
    private void Back()
    {
        game.Click("PVPResultPanel/backBtn");
        game.Until(() => game.Screen.Find("GrabMinePanle/mymineData") != null || game.Screen.Find("OpenNewFunctionPanel/ctrlRoot") != null);
        if (game.Screen.Find("GrabMinePanle/mymineData") != null)
            return;
        while (game.Screen.Find("OpenNewFunctionPanel/ctrlRoot") != null)
        {
            game.Click("OpenNewFunctionPanel/ctrlRoot");
            game.Screen.Frames(10);
        }
        Open();
    }

    /// <summary>Gives the role's heroes the stats and the arena lineup of a fight's winner (or loser).</summary>
    private static void Strong(Role role, int attack)
    {
        foreach (HeroAttributeBean hero in Heroes.Of(role).List)
        {
            hero.attack = attack;
            hero.hp = attack * 10;
            hero.armor = attack / 10;
        }
        role.State<Arena.State>().Lineup = Heroes.Of(role).List.Take(3).Select((h, i) => new ArenaEmbattleInfo { heroKey = h.key, index = i }).ToList();
    }
}
