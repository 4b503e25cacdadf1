using System.Linq;
using Servers.Game;
using UnityEngine;
using Xunit;

// Mail: the mail button opens the mailbox; a mail is read, its attachments taken into the
// role once, and the read mails with nothing left to take deleted. In name order, on one game.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class MailTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public MailTests(InCity city) => this.city = city;

    [Fact]
    public void A_TheMailboxOpensOnTheNewestUnreadMailAndTakesItsAttachments()
    {
        city.Click("MailBtn");
        city.Until(() => city.Screen.Find("mailItemGrid/0") != null);
        city.Until(() => city.Text("MailPanel/mailNum") == "2/3");     // the newest is read as it opens
        Assert.Contains("竞技场", city.Text("mailItemGrid/0/title"));
        Assert.True(city.Screen.Find("contentViewNoReword/viewPvp") != null);

        city.Click("mailItemGrid/1");
        Assert.Equal("欢迎！附上金币，请查收。", city.Text("contentview/content"));
        long gold = city.Role.Res.gold;
        city.Click("contentview/useBtn");
        city.Until(() => city.Role.Res.gold == gold + 10000);
        city.Until(() => RoleDataCenter.roleInfoData.roleResBean.gold == gold + 10000);
        Assert.True(city.Screen.Find("contentview/unUseBtn") != null);
        Assert.Null(city.Screen.Find("mailItemGrid/1/fujian"));
    }

    [Fact]
    public void B_AnAttachmentTakenTwiceIsRefused()
    {
        global::Email welcome = Servers.Game.Email.Of(city.Role).First(m => m.rewardDataList.Count > 0);
        long gold = city.Role.Res.gold;
        EmailCGMessage.CG_Receive_Annex(welcome.key);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("附件已领取", city.Text("UILogPanel/logText"));
        Assert.Equal(gold, city.Role.Res.gold);
        city.Click("UILogPanel/OKBtn");
    }

    [Fact]
    public void C_DeleteAllRemovesTheReadMailsWithNothingToTake()
    {
        city.Click("MailPanel/btnDeleteAll");
        city.Click("UILogPanel/OKBtn");
        city.Until(() => MailDataCenter.mailList.Count == 1);
        Assert.Equal("系统公告", city.Text("mailItemGrid/0/title"));      // the unread notice stays, and opens
        city.Until(() => city.Text("MailPanel/mailNum") == "0/1");
        Assert.Null(city.Screen.Find("MainCityUIPanel/mailRedicon"));         // no unread mail: no red dot
    }
}

// The mailbox's arena report replays its fight: the PvP replay of the record the server stored.
public class MailReportTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public MailReportTests(InCity city) => this.city = city;

    [Fact]
    public void TheArenaReportReplaysItsFight()
    {
        city.Click("MailBtn");
        city.Click("contentViewNoReword/viewPvp");
        Assert.True(city.Screen.Until("PVPResultPanel/pvpReportOBJ/btnBack", 90), city.Screen.Tree());
        Assert.Equal(Others.Of(city.Boot.Game)[0].Info.name, city.Text("pvpVSInfoCtrl/otherInfo/labelName"));
        Assert.Equal(city.Role.Info.name, city.Text("pvpVSInfoCtrl/meInfo/labelName"));
        city.Click("PVPResultPanel/pvpReportOBJ/btnBack");
        Assert.True(city.Screen.Until("MainCityUIPanel", 60), city.Screen.Tree());
    }
}
