/*
 * Checks that ModifyHp clamps curHp within 0..maxHp, and that hpPer10000 multiplies first: 37 *
 * 10000 / 120 = 3083.
 */
using Xunit;

public class BattleNumberTests
{
    [Fact]
    public void HpChangesClampAndThePercentMultipliesFirst()
    {
        ActorInfo info = new ActorInfo();
        info.maxHp = 120;
        info.curHp = 50;

        info.ModifyHp(-80);
        Assert.Equal(0L, (long)info.curHp);
        info.ModifyHp(500);
        Assert.Equal(120L, (long)info.curHp);
        info.ModifyHp(-83);
        Assert.Equal(3083, info.hpPer10000);
    }
}
