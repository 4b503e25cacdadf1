using System.Collections.Generic;
using Servers.Game;
using UnityEngine;
using Xunit;

// The club dice: from the club scene's ClubShakeDice building, a roll of the server's dice,
// a free reroll, the third paid one (and one refused for too few diamonds), and banking the ClubDodHero
// row of the hero faces; then the dice shop paid with the points the banked dice gave. The tests run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ClubDiceTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public ClubDiceTests(InCity city) => this.city = city;

    private void Type(string path, string text)
    {
        Assert.True(city.Screen.Until(path), city.Screen.Tree());
        UICamera.Type(city.Screen.Find(path), text);
    }

    private bool Shown(string path) => city.Screen.Find(path)?.activeInHierarchy == true;

    private string Label(string path) => city.Screen.Find(path)?.GetComponent<UILabel>().text;

    [Fact]
    public void RollRerollRefusedAndBank()
    {
        city.Click("CityClub");
        city.Click("ClubAddUIPanel(Clone)/btnCreate");
        Type("ClubCreateUIPanel(Clone)/inputName", "Dice Hall");
        Type("ClubCreateUIPanel(Clone)/inputMark", "DH");
        city.Click("ClubCreateUIPanel(Clone)/btnOK");
        city.Click("UILogPanel(Clone)/OKBtn");
        Assert.True(city.Screen.Until("ClubMainUIPanel(Clone)", 30), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());

        city.Click("ClubShakeDice");
        city.Until(() => city.Screen.Find("ShakeDicePanel(Clone)/lblLeftFreeShakeTimes")?.GetComponent<UILabel>().text == "3");
        city.Click("ShakeDicePanel(Clone)/shakePanel/btnShake");
        city.Until(() => Shown("ShakeDicePanel(Clone)/resultPanel/btns"));
        var st = city.Role.State<ClubDice.State>();
        Assert.Equal("2", city.Text("ShakeDicePanel(Clone)/lblLeftFreeShakeTimes"));
        Assert.Equal(1, st.Status);
        // The hero faces drawn by the server show as the dice's hero sprites.
        int faces = st.Faces;
        city.Until(() => Shown("ShakeDicePanel(Clone)/shakeCubeResult/dice1"));
        int heroes = 0;
        for (int i = 1; i <= 5; i++)
            if (city.Screen.Find("ShakeDicePanel(Clone)/shakeCubeResult/dice" + i).GetComponent<UISprite>().spriteName == UIClubShakeCubeCollection.szHeroImg) heroes++;
        Assert.Equal(faces, heroes);

        // The day's free rerolls (the constant row's 3) come first: the free button, not the diamond one.
        const string btns = "ShakeDicePanel(Clone)/resultPanel/btns/";
        Assert.Equal("3/3", city.Text(btns + "lblLeftFreeChangeTimes"));
        Assert.True(Shown(btns + "btnChangeFree"));
        Assert.False(Shown(btns + "btnChangeDiamond"));
        int diamonds = city.Role.Res.diamond;
        if (faces == ClubDice.Dice)
        {
            // Five hero faces (one roll in 7,776): no die is left to reroll, and the reroll is off.
            Assert.False(city.Screen.Find(btns + "btnChangeFree").GetComponent<UIButton>().isEnabled);
        }
        else
        {
            city.Click(btns + "btnChangeFree");
            city.Until(() => Label(btns + "lblLeftFreeChangeTimes") == "2/3");
            Assert.Equal(2, st.Free);
            Assert.Equal(diamonds, city.Role.Res.diamond);
        }

        // The roll with the day's free rerolls and two paid ones used, as the panel's next opening shows it:
        // the third paid reroll costs the third ClubDodHeroChange row, too few diamonds are refused.
        var errors = new List<string>();
        Application.LogCallback onLog = (condition, stackTrace, type) => { if (type == LogType.Error) errors.Add(condition); };
        Application.logMessageReceived += onLog;
        (st.Free, st.Paid, st.Faces) = (0, 2, 0);
        city.Click("ShakeDicePanel(Clone)/btnClose");
        city.Click("ClubShakeDice");
        city.Until(() => Shown(btns + "btnChangeDiamond"));
        Assert.Equal("0/3", city.Text(btns + "lblLeftFreeChangeTimes"));
        Assert.Equal("100", city.Text(btns + "btnChangeDiamond/lblCostDiamond"));
        city.Role.Res.diamond = 10;
        city.Click(btns + "btnChangeDiamond");
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Contains("元宝不足，无法重摇", city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
        Assert.Equal((10, 2, 0), (city.Role.Res.diamond, st.Paid, st.Faces));
        city.Role.Res.diamond = diamonds;
        city.Click(btns + "btnChangeDiamond");
        city.Until(() => st.Paid == 3 && Label(btns + "btnChangeDiamond/lblCostDiamond") == "150");
        Assert.Equal(diamonds - 100, city.Role.Res.diamond);
        // The city shows the diamonds the paid reroll left; the roll waits in the club to be banked.
        city.Click("ShakeDicePanel(Clone)/btnClose");
        city.Click("ClubMainUIPanel(Clone)/btnClose");
        city.Until(() => Label("MainCityUIPanel(Clone)/moneyCtrl/Diamond/diamondNum") == (diamonds - 100).ToString());
        city.Click("CityClub");
        city.Until(() => city.Screen.Find("ClubMainUIPanel(Clone)") != null && !LoadingManager.IsLoading());
        city.Click("ClubShakeDice");
        Application.logMessageReceived -= onLog;
        Assert.Empty(errors);
        faces = st.Faces;
        city.Until(() => Shown(btns + "btnGetAward"));

        long gold = city.Role.Res.gold;
        city.Click("ShakeDicePanel(Clone)/resultPanel/btns/btnGetAward");
        city.Until(() => Shown("ShakeDicePanel(Clone)/shakePanel"));
        Assert.Equal(gold + 1000 * (faces + 1), city.Role.Res.gold);
        Assert.Equal(0, st.Status);
        Assert.Equal(faces, st.Banked);
        city.Until(() => city.Screen.Find("ShakeDicePanel(Clone)/numRank/ScrollView/grid")?.transform.childCount == 1);
        city.Click("ShakeDicePanel(Clone)/btnClose");
    }

    [Fact]
    public void TheDiceShopSellsForThePointsTheBankedDiceGave()
    {
        // The banked row's second reward is the club contribution the dice shop's rows are priced in.
        Club.Member me = Club.MemberOf(city.Role);
        int points = me.Cur;
        Assert.True(points >= 10);
        long gold = city.Role.Res.gold;
        int items = Bag.CountOf(city.Role, 5);
        city.Click("ClubShakeDice");
        city.Click("ShakeDicePanel(Clone)/btnShop");
        city.Click("ShakeDiceShopPanel(Clone)/tab1/ScrollView/shopItemGrid/0/buyBtn");
        // The server pays on its own thread: the points come off before the gold goes in.
        city.Until(() => me.Cur == points - 10 && city.Role.Res.gold != gold);
        Assert.Equal(gold + 10000, city.Role.Res.gold);

        // Its one purchase gone from the list, the next row costs more points than are left: nothing is bought.
        city.Until(() => city.Screen.Find("ShakeDiceShopPanel(Clone)/tab1/ScrollView/shopItemGrid/0/costNum")?.GetComponent<UILabel>().text == "500");
        city.Click("ShakeDiceShopPanel(Clone)/tab1/ScrollView/shopItemGrid/0/buyBtn");
        Assert.True(city.Screen.Until("MaterialOriginPanel(Clone)"), city.Screen.Tree());
        city.Idle();
        Assert.Equal(points - 10, me.Cur);
        Assert.Equal(items, Bag.CountOf(city.Role, 5));
    }
}
