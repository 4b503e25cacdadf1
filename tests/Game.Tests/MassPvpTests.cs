using System.Linq;
using Servers.Game;
using Xunit;

// The mass PvP battle: MassPVPBtn starts the offline lane battle of MassPVPData's fixed
// rosters, which the client runs by itself in the BattleMassPVP level to a winner.
public class MassPvpTests : IClassFixture<InCity>
{
    private readonly InCity game;

    public MassPvpTests(InCity game)
    {
        this.game = game;
    }

    [Fact]
    public void MassPvpRunsTheRostersToAWinner()
    {
        // The rosters are the role's heroes among MassPVPData's fixed ids (a test's own gift of two).
        Heroes.Add(game.Role, 253118);
        Heroes.Add(game.Role, 252103);
        SystemCGMessage.CG_Sys_GetTime();
        game.Until(() => HeroDataCenter.GetHeroDataByHeroId(252103) != null);
        game.Click("MassPVPBtn");
        game.Until(() => game.Screen.Find("UIMassPVPPanel") != null);
        Assert.Equal(new[] { 253118, 252103 }, LevelManagerMassPVP.massPVPData.myHeroList.Select(h => h.heroTmpl.heroID));
        Assert.Equal(new[] { 252103, 253118 }, LevelManagerMassPVP.massPVPData.enemyHeroList.Select(h => h.heroTmpl.heroID));

        // Both sides take their lanes and fight; after the last spawn a fall decides it for the
        // side with units left (the hero side first).
        game.Until(() => LevelManagerMassPVP.IsFighting());
        for (int i = 0; i < 30 * 300 && !LevelManagerMassPVP.IsEnd(); i++)
            game.Screen.Frames(1);
        Assert.True(LevelManagerMassPVP.IsEnd(), game.Screen.Tree());
        Assert.True(LevelManagerMassPVP.massPVPData.allHeroSpawed);
        Assert.Equal(LevelManagerMassPVP.instance.isBattleWin, LevelManagerMassPVP.GetHeroList(true).Count > 0);
    }
}
