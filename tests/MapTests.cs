// The map (MapScene): entering, walking, enemies, chests, portals, the dialogs after a battle, the
// way to the city and home, and a second run of the host on the same save.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
    /// <summary>A new game on map 81001: notice closed, first reward taken, start pressed.</summary>
    void OnTheMap()
    {
        NewGame();
        player.Press("enter");
        player.Press("enter");
        Assert.Equal("MapScene", Engine.sceneName);
    }


    static UserMapInfo Map(int id) { return UserConfigure.userMapData.getUserMapInfoForId(id); }

    /// <summary>
    /// Joins the map rows with spaces into one line: a legend, then rows of five cells, where @ is
    /// the player, S the start cell once left, . a visited cell, # an unvisited one, E an enemy, C
    /// a chest, X a blocked cell and N the cell offering the next map.
    /// </summary>
    static string MapText(Player p) { return p.Texts().First(t => t.StartsWith("地图")).Replace("\n    ", " "); }

    string MapText() { return MapText(player); }

    /// <summary>Stands for a won battle or an opened chest: back on the map, the gift pack closed.</summary>
    void BackFromFight(string x, string y)
    {
        // Setting currentPos on the current map's save and reloading MapScene puts the player
        // there; the reload shows the gift pack, which esc closes.
        Map(GameInfo.userGameInfo.currentMap).currentPos = new[] { x, y };
        player.Load("MapScene");
        Assert.Contains("title: 首充礼包", player.Texts());
        player.Press("esc");
    }

    [Fact]
    public void TheStartPanelHoldsInputUntilItEndsAndTheInfoBarShowsThePlayer()
    {
        NewGame();
        player.Press("enter");
        Engine.LoadScene("MapScene");
        // One and a half seconds with no key keep the intro up; holding right for another second
        // ends it without moving the player, who is still on the start cell in the map string
        // below.
        player.Run(null, 1.5f);
        Assert.Contains("jianJie: 黄巾贼作乱，主公率兵讨伐。", player.Texts());
        player.Run(Player.Key("right"), 1f);

        List<string> texts = player.Texts();
        Assert.DoesNotContain("jianJie: 黄巾贼作乱，主公率兵讨伐。", texts);
        Assert.Contains("新手引导：方向键行走，OK键进入城寨，返回键回到主界面", texts);
        Assert.Contains("zhangName: 第一章 黄巾之乱", texts);
        Assert.Contains("lvText: 1", texts);
        Assert.Contains("glod: 5000", texts);
        Assert.Contains("expZi: 0/100", texts);
        Assert.Equal("地图 (→x ↓y) @#E## X#CX# #N### #####", MapText());
        TouXiang[] portraits = Engine.SceneObjects().Select(g => g.GetComponent<UserInfoViewUI>()).First(u => u != null).touXiang;
        Assert.Equal(1f, portraits[0].hp.value);
        Assert.False(portraits[1].hp.gameObject.activeSelf);
    }

    [Fact]
    public void ArrowsMoveOneCellEdgesAndObstaclesStopAndVisitedCellsAreSaved()
    {
        OnTheMap();
        // From 0,0: up hits the edge and down the X at 0,1, both ignored; right reaches 1,0, down
        // 1,1, and left is stopped by the X again.
        Keys("esc", "up", "down", "right", "down", "left");
        Assert.Equal("地图 (→x ↓y) S.E## X@CX# #N### #####", MapText());

        Keys("esc");
        // Visited cells are stored as x,y pairs joined by | in visit order, beside the current
        // position.
        Assert.Contains("\"xingZou\":\"0,0|1,0|1,1\",\"currentPos\":\"1,1\"", Saved("UserMapInfo"));
    }

    [Fact]
    public void AnEnemyCellOpensItsBattleAndABeatenEnemyIsGone()
    {
        OnTheMap();
        // Two steps right land on the enemy at 2,0; half a second later the battle opens for group
        // 90001.
        Keys("esc", "right", "right");
        player.Wait(0.5f);
        Assert.Equal("BattlefieldScene", Engine.sceneName);
        Assert.Equal(90001, GameInfo.enemyJiHeId);

        // Listing 2,0 in attackPos stands for the won battle; stepping off and back on must keep
        // the map open and show no enemy.
        Map(81001).attackPos.Add(new[] { "2", "0" });
        BackFromFight("2", "0");
        Assert.DoesNotContain("E", MapText());
        Keys("left", "right");
        player.Wait(0.5f);
        Assert.Equal("地图 (→x ↓y) S.@## X#CX# #N### #####", MapText());
    }

    // The portals clear the attack history of the map left behind; a later win there must still hold.
    [Fact]
    public void AnEnemyBeatenAfterAPortalTripIsNotFoughtAgain()
    {
        OnTheMap();
        // right then left returns to the start cell, whose prompt sends the player to 81007 at
        // 3,1; there a step up and back down brings up the prompt back to 81001.
        Keys("esc", "right", "left", "enter");
        Assert.Equal(81007, GameInfo.userGameInfo.currentMap);
        Assert.Equal(new[] { "3", "1" }, Map(81007).currentPos);
        Keys("up", "down", "enter");
        Assert.Equal(81001, GameInfo.userGameInfo.currentMap);

        // The win is recorded only after the round trip, so an attackPos entry written after the
        // portal cleared the list must still stop the battle.
        Map(81001).attackPos.Add(new[] { "2", "0" });
        BackFromFight("2", "0");
        Keys("left", "right");
        player.Wait(0.5f);
        Assert.Equal("MapScene", Engine.sceneName);
        Assert.StartsWith("地图 (→x ↓y) S.@", MapText());
    }

    [Fact]
    public void AChestCellOpensItsDropAndATakenChestIsGone()
    {
        OnTheMap();
        Keys("esc", "right", "down", "right");
        player.Wait(0.5f);
        Assert.Equal("DropAttackScene", Engine.sceneName);
        Assert.Equal(1000101, GameInfo.dropId);
        // The opened chest is in dropPos as soon as the drop scene starts.
        Assert.Contains("\"dropPos\":\"|2,1\"", Saved("UserMapInfo"));

        BackFromFight("2", "1");
        Assert.DoesNotContain("C", MapText());
        Keys("left", "right");
        player.Wait(0.5f);
        Assert.Equal("地图 (→x ↓y) S.E## X.@X# #N### #####", MapText());
    }

    [Fact]
    public void TheStartCellOffersTheMapBeforeAndTheEndCellTheNext()
    {
        OnTheMap();
        Keys("esc", "right", "left");
        Assert.Contains("是否回到上一关？", player.Texts());
        // right and enter dismiss the start cell's prompt; right, down, down then reach the N cell
        // at 1,2, whose prompt enter accepts.
        Keys("right", "enter", "right", "down", "down");
        Assert.DoesNotContain("是否回到上一关？", player.Texts());
        Assert.Contains("是否前往下一关？", player.Texts());

        Keys("enter");
        Assert.Equal(81002, GameInfo.userGameInfo.currentMap);
        Assert.Contains("zhangName: 第一章 颍川之战", player.Texts());
        Keys("down", "down", "down", "right", "right", "right");
        Assert.Contains("textView: 敬请期待", player.Texts());
    }

    [Theory]
    [InlineData(0, 0, "tishi: 复活需要花费50元宝", 0, 0, "userBuy(30, 元宝组合（大）)")]
    [InlineData(0, 60, "tishi: 复活需要花费50元宝", 300, 10, null)]
    [InlineData(100, 200, "tishi: 回复需要花费125元宝", 300, 75, null)]
    [InlineData(100, 100, "tishi: 回复需要花费125元宝", 100, 100, "userBuy(30, 元宝组合（大）)")]
    [InlineData(300, 0, "title: 首充礼包", 300, 0, "userBuy(9.9, 首充礼包)")]
    public void AfterABattleTheHurtAreHealedForYuanbaoOrAPackIsOffered(int hp, int yuanBao, string offer, int hpAfter, int yuanBaoAfter, string bought)
    {
        NewGame();
        player.Press("enter");
        // Worked rows: from 0 hp a revive costs 50, so 60 yuanbao leave 10; from 100 hp the heal
        // costs 125, so 200 leave 75; a short balance ends in the 30-yuan billing call with
        // nothing changed; full hp skips healing and offers the first-charge pack.
        UserConfigure.userHeroData.getUserHeroInfoForHero(100001).hp = hp;
        GameInfo.userGameInfo.yuanBao = yuanBao;
        // isAttack makes this load count as a return from battle.
        GameInfo.isAttack = true;
        player.Load("MapScene");
        Keys("esc");
        Assert.Contains(offer, player.Texts());

        Keys("enter");
        // Only a short balance shows this prompt; enter on it starts billing.
        if (player.Texts().Contains("元宝不足，是否花费30元购买450元宝？")) Keys("enter");
        Assert.Equal(bought == null ? 0 : 1, AndroidJavaObject.calls.Count(c => c == bought));
        Assert.False(IGamePay._user.isBuy);
        Assert.Equal(hpAfter, UserConfigure.userHeroData.getUserHeroInfoForHero(100001).hp);
        Assert.Equal(yuanBaoAfter, GameInfo.userGameInfo.yuanBao);
    }

    [Theory]
    [InlineData(0, "UIScene", 3, null)]
    [InlineData(1, "MapScene", -1, "title: 首充礼包")]
    [InlineData(2, "UIScene", 6, null)]
    [InlineData(3, "MapScene", -1, "textView: 暂时木有广告了")]
    [InlineData(4, "MapScene", -1, null)]
    public void AfterALostBattleTheConsumeGuideOffersItsFourWays(int downs, string scene, int page, string seen)
    {
        NewGame();
        player.Press("enter");
        GameInfo.isFaild = true;
        player.Load("MapScene");
        Keys("esc");
        Assert.Contains("战斗失败了，提升实力再来吧", player.Texts());
        // downs picks one of five rows: 0 and 2 open city pages 3 and 6, 1 shows the gift pack, 3
        // answers that there is no ad, and 4 only closes the guide; rows that stay on the map
        // leave nowPageNum at -1.
        for (int i = 0; i < downs; i++) Keys("down");

        Keys("enter");
        Assert.Equal(scene, Engine.sceneName);
        Assert.Equal(page, UIScene.nowPageNum);
        if (seen != null) Assert.Contains(seen, player.Texts());
        Assert.DoesNotContain("战斗失败了，提升实力再来吧", player.Texts());
    }

    [Theory]
    [InlineData("enter")]
    [InlineData("right")]
    [InlineData("esc")]
    public void AMonthlyCardOwnerGetsTheMonthlyNoticeAfterTheGuide(string closeGuide)
    {
        // Bought three days ago, so the card shows 30 - 3 = 27 days left.
        PlayerPrefs.SetString("YueKa", System.DateTime.Now.AddDays(-3).ToString("yyyy:MM:dd"));
        OnTheMap();
        Assert.Contains("ykZi: 剩余27天", player.Texts());

        // Whichever key closes the guide, the monthly notice follows and enter grants 30 yuanbao.
        Keys(closeGuide);
        Assert.Contains("月卡：今日可领取30元宝", player.Texts());
        Keys("enter");
        Assert.Contains("textView: 获得30元宝", player.Texts());
        Assert.Equal(30, GameInfo.userGameInfo.yuanBao);
    }

    [Theory]
    [InlineData("enter", "UIScene", "glod: 5000")]
    [InlineData("esc", "HomeScene", "▶ 开始游戏")]
    public void EnterGoesToTheCityAndEscHome(string key, string scene, string seen)
    {
        OnTheMap();
        Keys("esc", key);

        Assert.Equal(scene, Engine.sceneName);
        // Neither way sets a city page, so nowPageNum stays -1.
        Assert.Equal(-1, UIScene.nowPageNum);
        Assert.Contains(seen, player.Texts());
        Assert.DoesNotContain("公告", player.Texts());
    }

    [Fact]
    public void MapSceneStartedOnAnEmptySaveUsesItsOwnDefaultsOnMap81007()
    {
        // With no NewGame and no save, the scene falls back to map 81007 at team level 40 and
        // writes that map into the save.
        player.Load("MapScene");

        Assert.Contains("zhangName: 序章 营地", player.Texts());
        Assert.Contains("lvText: 40", player.Texts());
        Assert.Contains("\"currentMap\":\"81007\"", Saved("UserGameInfo"));
    }

    [Fact]
    public void ASecondRunOnTheSameSaveResumesWhereTheFirstLeft()
    {
        OnTheMap();
        // right, down leaves the player on 1,1; the funds and the added hero 900234 change only in
        // memory and must reach the save through Quit, which may log no errors.
        Keys("esc", "right", "down");
        GameInfo.userGameInfo.glod = 1234;
        GameInfo.userGameInfo.yuanBao = 56;
        GameInfo.setHero(GameConfigure.heroData.getHeroInfoForID(900234));
        player.Quit();
        Assert.Empty(Engine.errors);

        Player second = Restart();
        second.Load("HomeScene");
        second.Press("esc");
        // Today's reward was claimed in the first run, so no reward box appears and enter goes
        // straight to the map.
        Assert.DoesNotContain("七日登录奖励", second.Texts());
        second.Press("enter");

        List<string> texts = second.Texts();
        Assert.Contains("glod: 1234", texts);
        Assert.Contains("yuanBao: 56", texts);
        Assert.Equal("地图 (→x ↓y) S.E## X@CX# #N### #####", MapText(second));
        Assert.NotNull(UserConfigure.userHeroData.getUserHeroInfoForHero(900234));
        Assert.Equal(110013, UserConfigure.userZBData.ZB.Values.Single().ZBId.ID);
    }

    [Fact]
    public void SavingWithNoHeroesOrMapsWritesEmptyLists()
    {
        GameInfo.setUserHeroInfo();
        GameInfo.setUserMapInfo();

        Assert.Equal("[]", PlayerPrefs.GetString("UserHeroInfo"));
        Assert.Equal("[]", PlayerPrefs.GetString("UserMapInfo"));
    }
}
