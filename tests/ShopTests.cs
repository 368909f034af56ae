// The shop, blacksmith, pawnshop, discount and free yuanbao pages of the city, played
// through UIScene key by key, and the prices, upgrade costs, level cap and sale prices they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{

    /// <summary>A new game with these funds and team level, opened at a city page (5 shop to 9 free yuanbao).</summary>
    void Open(int page, int glod, int yuanBao, int lv = 1, System.Action setup = null)
    {
        // NewGame runs first so the funds and level set here replace the new save's; setup runs
        // before the page is built, so gear it adds is listed, and nowPageNum picks the page
        // UIScene opens.
        NewGame();
        User.glod = glod;
        User.yuanBao = yuanBao;
        User.lv = lv;
        if (setup != null) setup();
        UIScene.nowPageNum = page;
        player.Load("UIScene");
    }


    /// <summary>A piece of gear at a level, worn by the first hero when worn.</summary>
    static UserZBInfo Gear(int id, int dengJi, bool worn = false)
    {
        // setZhuangBei adds the piece and returns it; a worn piece names hero 100001 as owner and
        // its id fills zb slot buWei - 1, so buWei counts from 1.
        UserZBInfo gear = GameInfo.setZhuangBei(GameConfigure.zhuangBeiData.getZBInfoForID(id));
        gear.dengJi = dengJi;
        if (worn)
        {
            gear.jueSe = 100001;
            UserConfigure.userHeroData.getUserHeroInfoForHero(100001).zb[gear.ZBId.buWei - 1] = gear.id.ToString();
        }
        return gear;
    }

    /// <summary>
    /// Sorted so the comparisons do not depend on dictionary order.
    /// </summary>
    static int[] GearIds() { return UserConfigure.userZBData.ZB.Values.Select(g => g.ZBId.ID).OrderBy(i => i).ToArray(); }

    [Fact]
    public void ShopExchangesYuanbaoForGoldAndTopsUpThroughBilling()
    {
        Open(5, 5000, 100);

        // Four steps right reach the good trading 95 yuanbao for 12000 gold: 100 - 95 = 5 and 5000
        // + 12000 = 17000.
        Keys("right", "right", "right", "right", "enter");
        Assert.Contains("tsz: 购买成功 获得金币12000", player.Texts());
        Assert.Equal(5, User.yuanBao);
        Assert.Equal(17000, User.glod);

        // Closing the popup and stepping right selects the 20-yuanbao good, which 5 yuanbao cannot
        // cover.
        Keys("enter", "right", "enter");
        Assert.Contains("元宝不足，是否充值？", player.Texts());
        // Choosing the top-up only calls billing; the balance moves when PayOk reports payment,
        // adding 450 yuanbao and 300 points: 5 + 450 = 455.
        Keys("right", "enter");
        Assert.Contains("userBuy(30, 元宝组合（大）)", AndroidJavaObject.calls);
        Assert.Equal(5, User.yuanBao);

        IGamePay._user.PayOk("");
        player.Wait();
        Assert.Equal(455, User.yuanBao);
        Assert.Equal(300, GameInfo.yuanBaoJF);
        Assert.Contains("textView: 获得450元宝", player.Texts());
        Assert.DoesNotContain("元宝不足，是否充值？", player.Texts());
        Assert.Contains("\"yuanBao\":\"455\"", Saved("UserGameInfo"));
    }

    [Theory]
    [InlineData(0, 0, 450, 0, "userBuy(30, 元宝组合（大）)", 300)]
    [InlineData(1, 0, 60, 0, "userBuy(5, 元宝组合（小）)", 50)]
    [InlineData(2, 0, 4500, 0, "userBuy(300, 元宝组合（超大）)", 3000)]
    [InlineData(3, 450, 0, 65000, null, 0)]
    [InlineData(4, 95, 0, 12000, null, 0)]
    [InlineData(5, 20, 0, 2200, null, 0)]
    public void EachGoodCostsItsPriceAndGrantsItsAmount(int item, int yuanBao, int yuanBaoAfter, int glodGained, string billing, int points)
    {
        Open(5, 0, yuanBao);
        // Goods 0 to 2 go through billing and give yuanbao plus ten points per yuan of price;
        // goods 3 to 5 spend yuanbao on gold, each row starting with exactly the price so the
        // balance ends at 0.
        for (int i = 0; i < item; i++) player.Press("right");

        player.Press("enter");
        if (billing != null)
        {
            Assert.Contains(billing, AndroidJavaObject.calls);
            IGamePay._user.PayOk("");
        }

        Assert.Equal(yuanBaoAfter, User.yuanBao);
        Assert.Equal(glodGained, User.glod);
        Assert.Equal(points, GameInfo.yuanBaoJF);
    }

    [Fact]
    public void TheReturnRowKeepsTheGoodAndAPlatformBalanceAsksForConfirmationFirst()
    {
        Open(5, 0, 0);
        // A YunBi balance covering the price puts a confirm box before billing.
        GameInfo.YunBi = 30;

        Keys("down", "right", "up", "enter");
        Assert.Contains("confirmText: 确认花费30元购买元宝组合（大）吗？", player.Texts());
        Assert.DoesNotContain("▶ 5元购买60元宝", player.Texts());

        // right, enter picks cancel, so no billing yet; enter, enter reopens and confirms, and the
        // balance stays 0 because PayOk is never called.
        Keys("right", "enter");
        Assert.DoesNotContain(AndroidJavaObject.calls, c => c.StartsWith("userBuy"));
        Keys("enter", "enter");
        Assert.Contains("userBuy(30, 元宝组合（大）)", AndroidJavaObject.calls);
        Assert.Equal(0, User.yuanBao);
    }

    [Fact]
    public void BlacksmithUpgradesUpToTheTeamLevelAndShortGoldOpensTheQuickBuy()
    {
        UserZBInfo sword = null;
        // The sword is not worn, so the page-wide upgrade has nothing to do; the table opened
        // below works on it directly.
        Open(6, 150, 450, 2, () => sword = Gear(110013, 0));
        Assert.Contains("qiangHuaZi: 无可强化装备", player.Texts());

        Keys("down", "enter");
        Assert.Contains("qiang1Zi: 强化（100金币）", player.Texts());
        // Each step costs 100 times the level reached: 0 to 1 costs 100, leaving 50, and 1 to 2
        // costs 200, more than is left.
        Keys("enter");
        Assert.Equal(1, sword.dengJi);
        Assert.Equal(50, User.glod);
        Assert.Contains("qiang1Zi: 强化（200金币）", player.Texts());

        Keys("enter");
        Assert.Contains("金币不足，是否购买金币？", player.Texts());
        // Two enters take the quick buy, the 450-yuanbao gold good: 50 + 65000 = 65050.
        Keys("enter", "enter");
        Assert.Equal(65050, User.glod);
        Assert.Equal(0, User.yuanBao);
        Assert.Contains("textView: 获得65000金币", player.Texts());

        // Level 2 equals the team level, so the table shows the cap and another enter changes
        // nothing.
        Keys("enter");
        Assert.Equal(2, sword.dengJi);
        Assert.Contains("qiang1Zi: 不可强化", player.Texts());
        Assert.Contains("已强化到最高等级", player.Texts());
        Keys("enter");
        Assert.Equal(2, sword.dengJi);
        Assert.Contains("Name: 七星刀  LV.2", player.Texts());
        Keys("esc", "esc");
        Assert.Contains("\"ZBId\":\"110013\",\"dengJi\":\"2\"", Saved("UserZBInfo"));
    }

    [Fact]
    public void AnUpgradeThatCannotApplyLeavesTheTableFreeToClose()
    {
        UserZBInfo sword = null;
        // A sword at 3 is already above team level 2, so both enters leave it there; esc must
        // still close the table.
        Open(6, 5000, 0, 2, () => sword = Gear(110013, 3));
        Keys("down", "enter", "enter");
        Assert.Equal(3, sword.dengJi);

        Keys("esc");
        Assert.DoesNotContain(player.Texts(), t => t.StartsWith("qiang1Zi"));
    }

    [Theory]
    [InlineData(100000, 5, 98500, "zi2: 消耗金币：1500")]
    [InlineData(650, 3, 50, "zi3: 消耗金币：600")]
    [InlineData(50, 0, 50, "金币不足，是否购买金币？")]
    public void UpgradeAllInTheTablePaysEachLevelsCostUntilGoldOrTheCapStops(int glod, int level, int glodAfter, string tip)
    {
        UserZBInfo sword = null;
        Open(6, glod, 0, 5, () => sword = Gear(110013, 0));

        // down, enter opens the table and right, enter picks upgrade all. Team level 5 allows 100
        // + 200 + 300 + 400 + 500 = 1500; 650 gold pays 100 + 200 + 300 = 600 and stops short of
        // 400; 50 gold cannot pay 100 and gets the quick-buy prompt.
        Keys("down", "enter", "right", "enter");

        Assert.Equal(level, sword.dengJi);
        Assert.Equal(glodAfter, User.glod);
        Assert.Contains(tip, player.Texts());
    }

    [Fact]
    public void UpgradeAllOnThePageSharesTheGoldAmongWornGearInOrder()
    {
        UserZBInfo helm = null, sword = null, armour = null;
        Open(6, 800, 0, 3, () => { helm = Gear(120014, 1, true); sword = Gear(110013, 0, true); armour = Gear(130014, 0); });
        // Only worn gear counts: the helm from 1 to 3 costs 200 + 300 and the sword from 0 to 2
        // costs 100 + 200, 800 in all, exactly the funds; the unworn armour stays at 0.
        Assert.Contains("qiangHuaZi: 消耗金币：800", player.Texts());

        Keys("enter");

        Assert.Contains("xiaoHao: 消耗金币：800", player.Texts());
        Assert.Equal(0, User.glod);
        Assert.Equal(3, helm.dengJi);
        Assert.Equal(2, sword.dengJi);
        Assert.Equal(0, armour.dengJi);
        Keys("enter");
        Assert.Contains("qiangHuaZi: 无可强化装备", player.Texts());
    }

    [Fact]
    public void PawnshopSellsThePickedPieceAfterConfirmation()
    {
        Open(7, 5000, 0, 1, () => { Gear(110013, 0); Gear(110001, 3); });
        // The first piece, 110013 at level 0, is selected on entry.
        Assert.Contains("SellPriceText: 卖出价格：200", player.Texts());

        Keys("right", "enter");
        Assert.Contains("PromptText: 确认出售铁剑  LV.3", player.Texts());
        Assert.Contains("viewGold: 确认（300金币）", player.Texts());
        // right, enter picks cancel, so both pieces remain; enter, enter reopens and confirms the
        // 300-gold sale.
        Keys("right", "enter");
        Assert.Equal(2, UserConfigure.userZBData.ZB.Count);

        Keys("enter", "enter");
        Assert.Equal(5300, User.glod);
        Assert.Equal(new[] { 110013 }, GearIds());
        Assert.Contains("Name: 七星刀  LV.0", player.Texts());
        Keys("esc", "esc");
        Assert.DoesNotContain("110001", Saved("UserZBInfo"));
        Assert.Contains("\"glod\":\"5300\"", Saved("UserGameInfo"));
    }

    [Fact]
    public void SellingTheLastPieceOfTheThirdRowKeepsTheGridInPlace()
    {
        // Eleven pieces leave one on the third row; down twice selects it and two enters sell it,
        // after which the grid's container must not have moved.
        Open(7, 0, 0, 1, () => { for (int i = 0; i < 11; i++) Gear(110001, 0); });
        DangPuZBL grid = GameObject.Find("DangPuPage(Clone)").GetComponent<DangPuPage>().ListPanel;
        Keys("down", "down", "enter", "enter");

        Assert.Equal(10, UserConfigure.userZBData.ZB.Count);
        Assert.Equal(Vector3.zero, grid.Container.localPosition);
    }

    [Fact]
    public void SellingAllOfTheChosenQualitiesSparesTheOthersAndWornGear()
    {
        Open(7, 0, 0, 1, () => { Gear(110001, 0); Gear(140011, 1); Gear(130014, 0); Gear(120014, 0, true); });

        // up, enter ticks blue; the later keys tick a second quality, giving a total of 200, while
        // the worn 120014 and 130014, whose quality stays unticked, are kept.
        Keys("up", "enter");
        Assert.Contains("✓蓝色", player.Texts());
        Keys("up", "up", "right", "enter", "down", "down", "enter");
        Assert.Contains("glodText: 合计：200", player.Texts());

        Keys("enter");
        Assert.Contains("glod: 获得200金币", player.Texts());
        Assert.Equal(200, User.glod);
        Assert.Equal(new[] { 120014, 130014 }, GearIds());
    }

    [Theory]
    [InlineData(110001, 1, 50)]
    [InlineData(110001, 3, 300)]
    [InlineData(130014, 4, 700)]
    public void ASalePriceIsHalfThePriceAndTheUpgradesAboveLevelOne(int id, int dengJi, int price)
    {
        LoadJsonInfo.LoadJson();
        // Worked: 110001 at level 1 sells for 50, so its base is 100; at level 3 the costs of
        // levels 2 and 3 join it, (100 + 200 + 300) / 2 = 300; 130014 at level 4 gives (500 + 200
        // + 300 + 400) / 2 = 700.
        var gear = new UserZBInfo { ZBId = GameConfigure.zhuangBeiData.getZBInfoForID(id), dengJi = dengJi };

        Assert.Equal(price, GameInfo.getZBJiaGe(gear));
    }

    [Fact]
    public void DiscountSellsThePackThroughBillingAndGivesThePointsReward()
    {
        // yhczlbID picks the pack, here the one giving the 110013 sword; 300 of 300 points means
        // the first points reward is ready.
        Open(8, 0, 0, 1, () => { GameInfo.yhczlbID = 2; GameInfo.yuanBaoJF = 300; });
        Assert.Contains("lbName: 神兵礼包", player.Texts());
        Assert.Contains("text: 当前300/300", player.Texts());

        // Billing alone grants nothing; the sword arrives after PayOk.
        Keys("enter");
        Assert.Contains("userBuy(30, 限时礼包)", AndroidJavaObject.calls);
        Assert.Empty(UserConfigure.userZBData.ZB);
        IGamePay._user.PayOk("");
        player.Wait();
        Assert.Equal(new[] { 110013 }, GearIds());
        Assert.Contains("textView: 获得：神兵礼包", player.Texts());

        // Claiming the points reward gives 30 yuanbao, moves JiFenLingQu to 2 and raises the goal
        // to 1000; the next enter, 700 short, grants nothing.
        Keys("right", "enter");
        Assert.Equal(30, User.yuanBao);
        Assert.Equal(2, GameInfo.JiFenLingQu);
        Assert.Contains("text: 当前300/1000", player.Texts());

        Keys("enter");
        Assert.Equal(30, User.yuanBao);
        Assert.Contains("▶ 30元购买450元宝", player.Texts());
    }

    [Theory]
    [InlineData(1, 100002, new int[0])]
    [InlineData(2, 0, new[] { 110013 })]
    [InlineData(3, 100003, new[] { 120014, 130014 })]
    [InlineData(4, 0, new[] { 110001, 120001, 130001 })]
    public void APaidPackGrantsWhatItsGiftTypeNames(int pack, int hero, int[] gear)
    {
        // Pack numbers choose what payment grants: 1 hero 100002, 2 the sword, 3 hero 100003 with
        // two pieces, 4 three pieces; the hero count is the starting hero plus any granted.
        Open(8, 0, 0, 1, () => GameInfo.yhczlbID = pack);

        Keys("enter");
        IGamePay._user.PayOk("");

        Assert.Equal(gear, GearIds());
        if (hero != 0) Assert.NotNull(UserConfigure.userHeroData.getUserHeroInfoForHero(hero));
        Assert.Equal(hero == 0 ? 1 : 2, UserConfigure.userHeroData.userHero.Count);
    }

    [Fact]
    public void APaidMonthlyCardGrants300YuanbaoAndLocksItsButton()
    {
        Open(8, 0, 0);

        // Payment for the card gives 300 yuanbao, 30 days and today's date under YueKa, the value
        // the map counts days left from.
        Keys("right", "right", "enter");
        Assert.Contains("userBuy(20, 月卡)", AndroidJavaObject.calls);
        IGamePay._user.PayOk("");
        player.Wait();

        Assert.Equal(300, User.yuanBao);
        Assert.True(GameInfo.hasYueKa);
        Assert.Contains("shengYuDays: 剩余30天", player.Texts());
        Assert.Contains("▶ 元宝赠礼", player.Texts());
        Assert.Equal(System.DateTime.Now.ToString("yyyy:MM:dd"), Saved("YueKa"));
        // With the card bought, right leaves the selection where it is, as the card button no
        // longer takes it.
        Keys("right");
        Assert.Contains("▶ 元宝赠礼", player.Texts());
    }

    [Fact]
    public void FreeYuanbaoAdsAnswerThatThereIsNoAd()
    {
        Open(9, 0, 0);

        // Both ad calls are answered with the no-ad popup, and no yuanbao is granted.
        Keys("enter");
        Assert.Contains("viewAdVideo(YOUR_VIDEO_AD_ID)", AndroidJavaObject.calls);
        Assert.Contains("textView: 暂时木有广告了", player.Texts());
        Keys("right", "enter");
        Assert.Contains("viewInterstitialView(YOUR_INTERSTITIAL_AD_ID)", AndroidJavaObject.calls);
        Assert.Contains("textView: 暂时木有广告了", player.Texts());
        Assert.Equal(0, User.yuanBao);

        Keys("down", "enter");
        Assert.Contains("▶ 送元宝", player.Texts());
    }
}
