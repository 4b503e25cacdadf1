/*
 * Drives the contest client's reply handlers with hand-built server messages and checks the static
 * CompetitionDataCenter they fill, with no server involved. Each test first empties the data
 * center, then feeds a status reply, and in the first test the main contest info and sign-up
 * replies too. It then reads back status, round, countdown, sign-up flag and fight-state text.
 */
using Xunit;

// The contest state as the contest handler's replies leave it.
public class CompetitionTests
{
    [Fact]
    public void StatusSignUpAndBetFollowTheServerReplies()
    {
        // The data center's members are static, so without this a prior test's values would carry
        // over.
        CompetitionDataCenter.RemoveAllData(true);

        GC_Get_ContestStatus_Msg status = new GC_Get_ContestStatus_Msg();
        status.status = (int)EmCompetitionStatus.CONTEST_STATUS_SIGNUP;
        status.stage = 1;
        status.round = 2;
        status.countdown = 60000;
        ContestGCHandler.GC_Get_ContestStatus(status);

        Assert.Equal(EmCompetitionStatus.CONTEST_STATUS_SIGNUP, CompetitionDataCenter.Status);
        Assert.Equal(2, CompetitionDataCenter.RoundNum);
        // Only a range is checked, since the countdown read back can be lower than the 60000 sent.
        Assert.InRange(CompetitionDataCenter.GetCountDownTime(), 1, 60000);
        // A status reply alone does not count as data; the main contest info below does.
        Assert.False(CompetitionDataCenter.HasDataInfo());

        GC_Get_MainContestInfo_Msg main = new GC_Get_MainContestInfo_Msg();
        main.hadsignup = 0;
        main.BettingUid = 0;
        ContestGCHandler.GC_Get_MainContestInfo(main);
        Assert.True(CompetitionDataCenter.HasDataInfo());
        Assert.False(CompetitionDataCenter.HasSignUp);

        // A refused sign-up leaves the player out; an accepted one lets them in.
        GC_ContestSignup_Msg refused = new GC_ContestSignup_Msg();
        refused.feedback = 1;
        ContestGCHandler.GC_ContestSignup(refused);
        Assert.False(CompetitionDataCenter.HasSignUp);

        // Feedback 1000 is taken as accepted, against the refused 1 above.
        ContestGCHandler.GC_ContestSignup(new GC_ContestSignup_Msg { feedback = 1000 });
        Assert.True(CompetitionDataCenter.HasSignUp);

        // Closing the panel clears the server's data but keeps the flag a battle record needs.
        CompetitionDataCenter.isInPvpRecordShow = true;
        CompetitionDataCenter.RemoveAllData();
        Assert.False(CompetitionDataCenter.HasDataInfo());
        Assert.Equal(EmCompetitionStatus.NONE, CompetitionDataCenter.Status);
        Assert.True(CompetitionDataCenter.isInPvpRecordShow);
    }

    [Fact]
    public void FightStateNamesTheAuditionRoundOrTheKnockoutStage()
    {
        CompetitionDataCenter.RemoveAllData(true);
        GC_Get_ContestStatus_Msg status = new GC_Get_ContestStatus_Msg();
        status.status = (int)EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_START_BATTLE;
        status.stage = 2;
        status.round = 1;
        ContestGCHandler.GC_Get_ContestStatus(status);

        // Stage 2 comes back as the fight state even though the round sent is 1.
        Assert.Equal(2, CompetitionDataCenter.GetFightstate());
        Assert.Equal(StormLocalization.Get("Competition_knockoutBattle_four"), CompetitionDataCenter.GetCurFightstateDes());
    }
}
