// The start: the first screen, the billing stand-in and the reports.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the game through a scripted player and checks the results: the first screen's notice text
/// and the new save records, a purchase that is only recorded as a call while the player stays
/// unpaid with zero yuanBao, and the begin report and sign-in.
/// </summary>
public class StartTests : GameTest
{
    [Fact]
    public void FirstStartShowsTheNoticeAndWritesTheNewSave()
    {
        player.Load("HomeScene");

        Assert.Contains("公告", player.Texts());
        Assert.Contains("\"glod\":\"5000\"", Saved("UserGameInfo"));
        Assert.Contains("\"hero\":\"100001\"", Saved("UserHeroInfo"));
        Assert.Contains("\"Id\":\"81001\"", Saved("UserMapInfo"));
    }

    [Fact]
    public void APurchaseIsAnsweredUnpaidAndGrantsNothing()
    {
        NewGame();
        player.Press("enter");
        // The page is set before the scene loads, so the next enter press buys on page 5.
        UIScene.nowPageNum = 5;
        player.Load("UIScene");

        player.Press("enter");

        Assert.Contains("userBuy(30, 元宝组合（大）)", AndroidJavaObject.calls);
        Assert.False(IGamePay._user.isBuy);
        Assert.Equal(0, GameInfo.userGameInfo.yuanBao);
    }

    [Fact]
    public void TheBeginReportCarriesYuanbaoAndLevelAndTheSignInReachesAnalytics()
    {
        player.Load("HomeScene");

        // First throws if no sent form has a begin state, which fails the test.
        WWWForm begin = WWW.sent.Select(w => w.form).First(f => f.fields.Any(p => p.Key == "state" && p.Value == "begin"));
        Assert.Contains(begin.fields, p => p.Key == "remain" && p.Value == "0");
        Assert.Contains(begin.fields, p => p.Key == "rolelevel" && p.Value == "1");
        // The sign-in is keyed by the device's unique identifier.
        Assert.Contains("GA.ProfileSignIn(" + SystemInfo.deviceUniqueIdentifier + ")", Umeng.GA.calls);
    }
}
