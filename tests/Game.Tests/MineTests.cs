using System.Linq;
using Servers.Game;
using Xunit;

// The mine war (job 49): the CityGrabField building's entrance opens GrabMinePanle, whose areas
// list the mines that the server's roles hold.
public class MineTests : IClassFixture<InCity>
{
    private readonly InCity game;

    public MineTests(InCity game)
    {
        this.game = game;
    }

    [Fact]
    public void TheAreasShowTheMinesTheRolesHold()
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

        // The gold area: its two mines, the second held by the next weakest.
        game.Click("GrabMinePanle/btn_gold");
        string next = Others.Of(game.Role.Server)[^2].Info.name;
        game.Until(() => game.Screen.Find("GrabMinePanle/currmineData/mine2/nameLabel")?.GetComponent<UILabel>().text == next);
        Assert.Null(game.Screen.Find("GrabMinePanle/currmineData/mine3"));
        game.Click("GrabMinePanle/btnClose");
    }
}
