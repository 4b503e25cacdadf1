using System.Linq;
using Servers.Game;
using Xunit;

// The mine war (job 49): the CityGrabField building's entrance opens GrabMinePanle, whose areas
// list the mines that the server's roles hold; an empty mine's detail occupies it, one an area.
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
        // The mine war opens at level 35 (below it the building only tells so: CityTests).
        for (int i = 0; i < 20 && game.Role.Info.lv < 35; i++)
            game.Role.AddExp(90000);
        SystemCGMessage.CG_Sys_GetTime();
        game.Until(() => RoleDataCenter.IsFunctionOpened(96));
        game.Click("SceneUIPanelCity/CityGrabField");
        game.Click("CompetitiveEntranceUIpanel/scrollView/grid/0");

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
}
