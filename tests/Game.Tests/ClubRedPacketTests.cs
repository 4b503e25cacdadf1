/*
 * Exercises club red packets through the client UI in three tests run by name on one InCity
 * fixture. A creates the club and grabs the club's own packet, B sends a packet the role pays for
 * and grabs a share of it, and C checks the rankings against the grabs those two left on the
 * server. Grab amounts are not fixed by the test; they are read back from the server's Packet
 * records and compared with what the panels show.
 */
using System.Linq;
using Servers.Game;
using UnityEngine;
using Xunit;

// The club red packets: from the club scene's ClubRedEnvelope building, grabbing the club's
// packet once, sending a packet paid by the role and grabbing its share, and the rankings.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ClubRedPacketTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public ClubRedPacketTests(InCity city) => this.city = city;

    /// <summary>
    /// Root of every red packet panel path.
    /// </summary>
    private const string Panel = "ClubRedPacket(Clone)/";

    private void Type(string path, string text)
    {
        Assert.True(city.Screen.Until(path), city.Screen.Tree());
        UICamera.Type(city.Screen.Find(path), text);
    }

    private void Shows(string path, string text) => city.Until(() => city.Screen.Find(path)?.GetComponent<UILabel>().text == text);

    private bool Shown(string path) => city.Screen.Find(path)?.activeInHierarchy == true;

    /// <summary>
    /// Each grab or send opens a reward panel; it is closed and waited out so later clicks do not
    /// land on it.
    /// </summary>
    private void Reward()
    {
        city.Until(() => city.Screen.Find("CommonRewardPanel") != null);
        city.Click("CommonRewardPanel/btnClose");
        city.Until(() => city.Screen.Find("CommonRewardPanel") == null);
    }

    [Fact]
    public void A_TheClubsPacketIsGrabbedOnce()
    {
        city.Click("CityClub");
        city.Click("ClubAddUIPanel(Clone)/btnCreate");
        Type("ClubCreateUIPanel(Clone)/inputName", "Gift Hall");
        Type("ClubCreateUIPanel(Clone)/inputMark", "GH");
        city.Click("ClubCreateUIPanel(Clone)/btnOK");
        city.Click("UILogPanel(Clone)/OKBtn");
        Assert.True(city.Screen.Until("ClubMainUIPanel(Clone)", 30), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());

        city.Click("ClubRedEnvelope");
        // Five grabs remain on the club's packet before anyone has grabbed.
        Shows(Panel + "clubPage/packet1/lblRPNum", "5/5");
        Assert.Equal("100元宝", city.Text(Panel + "clubPage/packet1/lblRPAwardNum"));
        int diamonds = city.Role.Res.diamond;
        city.Click(Panel + "clubPage/packet1");
        Reward();
        Shows(Panel + "clubPage/packet1/lblRPNum", "4/5");
        Assert.True(Shown(Panel + "clubPage/packet1/objAlreadyPick"));
        Assert.Equal(city.Role.Info.name, city.Text(Panel + "clubPage/packet1/lblRPGetMostName"));
        // The club's own packet with feeID 2 is the one shown in the first slot; it holds the one
        // grab just made.
        ClubGift.Packet packet = ClubGift.Of(city.Role.Server, Club.ClubOf(city.Role)).Packets.First(p => p.OfClub && p.Row.feeID == 2);
        long got = packet.Grabs.Single().count;
        Assert.Equal(diamonds + got, city.Role.Res.diamond);
        // Left drops by the grabbed amount: a grab of 23 leaves 77 of the 100.
        Assert.Equal(100 - got, packet.Left);

        // A grabbed packet shows who grabbed what; grabbing it again is refused.
        city.Click(Panel + "clubPage/packet1");
        Shows("ClubRPPickRankListPanel(Clone)/scroll/grid/0/lblPickItemNum", got.ToString());
        Assert.Equal(city.Role.Info.name, city.Text("ClubRPPickRankListPanel(Clone)/scroll/grid/0/lblRoleName"));
        city.Click("ClubRPPickRankListPanel(Clone)/btnClose");
        // Sends the grab request directly, bypassing the panel, which shows the grab list for a
        // grabbed packet.
        ClubGiftCGMessage.CG_GetClubGift(city.Role.Info.clubId, packet.Key, 2);
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Equal("你已经抢过这个红包了", city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
        // The refused grab adds no record and pays nothing.
        Assert.Single(packet.Grabs);
        Assert.Equal(diamonds + got, city.Role.Res.diamond);
    }

    [Fact]
    public void B_APacketSentIsPaidByTheRoleAndSharedByTheGrabs()
    {
        city.Click(Panel + "tabs/sendTab");
        // Three sends a day; none used yet.
        Shows(Panel + "sendPage/lblSendTimes", "3/3");
        int diamonds = city.Role.Res.diamond;
        city.Click(Panel + "sendPage/packet1");
        Shows("ClubRedPacketSendChoosePanel(Clone)/scroll/grid/0/lblSendRPConsume", "100");
        city.Click("ClubRedPacketSendChoosePanel(Clone)/scroll/grid/0/btnSend");
        Reward();
        Shows(Panel + "sendPage/lblSendTimes", "2/3");
        Assert.Null(city.Screen.Find("ClubRedPacketSendChoosePanel(Clone)"));
        // The send costs the 100 diamonds the choose panel showed.
        Assert.Equal(diamonds - 100, city.Role.Res.diamond);
        Assert.Equal(20, Club.MemberOf(city.Role).Cur);

        city.Click(Panel + "tabs/pickTab");
        Shows(Panel + "pickPage/sendScroll/sendGrid/0/lblSendNumber", "5/5");
        Assert.Equal(city.Role.Info.name, city.Text(Panel + "pickPage/sendScroll/sendGrid/0/lblSendRoleName"));
        city.Click(Panel + "pickPage/sendScroll/sendGrid/0/btnPick");
        Reward();
        Shows(Panel + "pickPage/sendScroll/sendGrid/0/lblSendNumber", "4/5");
        Assert.True(Shown(Panel + "pickPage/sendScroll/sendGrid/0/btnAlreadyPick"));
        // Two of the ten daily grabs are used: the club packet in A and this one.
        Assert.Equal("8/10", city.Text(Panel + "pickPage/lblPickTimes"));
        // Both packets the role grabbed are listed under its own grabs.
        Assert.Equal(2, city.Screen.Find(Panel + "pickPage/myScroll/myGrid").transform.childCount);
    }

    [Fact]
    public void C_TheRankingsListTheSendersAndTheGrabbers()
    {
        city.Click(Panel + "pickPage/btnRank");
        // Sums every grab on diamond packets; the role is the only grabber, so this total is its
        // top row.
        int got = ClubGift.Of(city.Role.Server, Club.ClubOf(city.Role)).Packets.Where(p => p.Row.feeRewardType == (int)EItemType.Diamond).Sum(p => (int)p.Grabs.Sum(g => g.count));
        Shows("ClubRPPickTotalRankPanel(Clone)/scroll/grid/0/diamondLabel", got.ToString());
        Assert.Equal(city.Role.Info.name, city.Text("ClubRPPickTotalRankPanel(Clone)/scroll/grid/0/nameLabel"));
        city.Click("ClubRPPickTotalRankPanel(Clone)/btnClose");

        city.Click(Panel + "tabs/sendTab");
        city.Click(Panel + "sendPage/btnRank");
        // The role has sent one packet, worth 100 diamonds.
        Shows("ClubRPSendTotalRankPanel(Clone)/scroll/grid/0/diamondLabel", "100");
        city.Click("ClubRPSendTotalRankPanel(Clone)/btnClose");
    }
}
