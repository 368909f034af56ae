// The home screen (HomeScene): the daily login reward, the menu, the way to the map and quitting.
// The first start is StartTests.FirstStartShowsTheNoticeAndWritesTheNewSave.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    /// <summary>
    /// Formats the day before in the same yyyy:MM:dd form that a claim writes back to TimeSystem,
    /// so storing it makes today count as a new login day.
    /// </summary>
    static string Yesterday() { return DateTime.Now.AddDays(-1).ToString("yyyy:MM:dd"); }

    [Fact]
    public void ClosingTheNoticeOffersTodaysRewardOnceAndEnterClaimsIt()
    {
        NewGame();
        Assert.Contains("七日登录奖励", player.Texts());
        Assert.Contains("▶ 第1天 七星刀", player.Texts());

        player.Press("enter");
        Assert.Contains("textView: 获得装备：七星刀", player.Texts());
        Assert.DoesNotContain("七日登录奖励", player.Texts());
        // Claiming adds the day-1 gear to the UserZBInfo save under id 110013 and raises
        // user7LiBao, the count of claimed days, from 0 to 1.
        Assert.Contains("\"ZBId\":\"110013\"", Saved("UserZBInfo"));
        Assert.Equal(1, PlayerPrefs.GetInt("user7LiBao"));

        // Restart hands back a new Player on the same prefs; with today's claim stored, esc leaves
        // neither the notice nor the reward box.
        Player again = Restart();
        again.Load("HomeScene");
        again.Press("esc");
        Assert.DoesNotContain("公告", again.Texts());
        Assert.DoesNotContain("七日登录奖励", again.Texts());
    }

    // Days already claimed are greyed, later days hidden; from the 8th day on the second box.
    [Theory]
    [InlineData(1, "▶ 第2天 280元宝", "获得280元宝", 280, 0)]
    [InlineData(7, "▶ 第1天 凝血丹X3", "获得凝血丹X3", 0, 3)]
    public void ALaterDateOffersTheNextDaysReward(int claimed, string offered, string popup, int yuanBao, int yao1)
    {
        // user7LiBao counts the days claimed so far; after 7 the offer wraps back to day 1, where
        // the second box holds other prizes.
        PlayerPrefs.SetInt("user7LiBao", claimed);
        PlayerPrefs.SetString("TimeSystem", Yesterday());
        NewGame();
        Assert.Contains(offered, player.Texts());
        Button[] days = Engine.SceneObjects().Select(g => g.GetComponent<BtnAllJiHe>()).First(b => b != null).btns;
        // Index of today's button: claimed 1 gives 1, so button 0 is greyed and buttons 2 on are
        // hidden; claimed 7 gives 7 % 7 = 0, so nothing is greyed and all after the first are
        // hidden.
        int today = claimed % 7;
        Assert.All(days.Take(today), b => Assert.False(b.interactable));
        Assert.All(days.Skip(today + 1), b => Assert.False(b.gameObject.activeSelf));

        player.Press("enter");
        Assert.Contains("textView: " + popup, player.Texts());
        // The expected totals are the prize alone, so these rows rely on a new game starting with
        // no yuanbao and no yao1.
        Assert.Equal(yuanBao, GameInfo.userGameInfo.yuanBao);
        Assert.Equal(yao1, GameInfo.userGameInfo.yao1);
        Assert.Equal(claimed + 1, PlayerPrefs.GetInt("user7LiBao"));
        Assert.Equal(DateTime.Now.ToString("yyyy:MM:dd"), PlayerPrefs.GetString("TimeSystem"));
    }

    [Fact]
    public void StartGoesThroughLoadingToTheMapAndExitAsksBeforeQuitting()
    {
        var seen = new List<string>();
        // Player writes its log to the given sink; scene changes arrive as lines starting with ==,
        // which the last assert filters out of it.
        var home = new Player(seen.Add);
        home.Load("HomeScene");
        home.Press("esc");
        home.Press("enter");
        home.Press("right");
        Assert.Contains("▶ 退出游戏", home.Texts());
        home.Press("enter");
        Assert.Contains("确定要退出游戏吗？", home.Texts());
        Assert.Contains("▶ 退出", home.Texts());
        // left moves to the other button of the confirm box, and enter on it closes the box
        // without quitting.
        home.Press("left");
        home.Press("enter");
        Assert.DoesNotContain("确定要退出游戏吗？", home.Texts());

        home.Press("left");
        home.Press("enter");
        Assert.Equal(new[] { "== HomeScene", "== LoadingScene", "== MapScene" }, seen.Where(s => s.StartsWith("==")));
        Assert.Equal("MapScene", Engine.sceneName);
    }

    [Fact]
    public void EscOpensTheExitBoxAndItsSecondButtonQuitsWithTheEndReport()
    {
        NewGame();
        player.Press("enter");
        // Here esc opens the exit box with the quit button already selected; enter then sets
        // Engine.quit and sends a WWW form carrying state=end.
        player.Press("esc");
        Assert.Contains("▶ 退出", player.Texts());

        player.Press("enter");
        Assert.True(Engine.quit);
        Assert.Contains(WWW.sent, w => w.form.fields.Any(p => p.Key == "state" && p.Value == "end"));
    }
}
