// The fight and the chest played through the host's scenes, then the rules they rest on.
// The pointer is stopped as a player would: frames run until it is well inside the wanted zone,
// then Enter. Rolls (the enemy's band, buff chances, drops) are forced with a fixed roll.
using System;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
    /// <summary>Every roll gives the same number, kept within the asked range.</summary>
    sealed class Rolls : System.Random
    {
        readonly int roll;
        internal Rolls(int roll) { this.roll = roll; }
        /// <summary>
        /// The fixed roll is clamped into [min, max). Rolls(99) gives 99 for Next(0, 100) and 49
        /// for Next(0, 50), and Rolls(3) gives 5 for Next(5, 10). Only this overload is fixed, so
        /// UnityEngine.Random.value, which goes through NextDouble, still varies.
        /// </summary>
        public override int Next(int min, int max) { return Math.Max(min, Math.Min(max - 1, roll)); }
    }

    /// <summary>
    /// Fight sets this and PageShown reads it, treating null as no page.
    /// </summary>
    BattlefieldScene battle;

    /// <summary>Joins the fight as the map does: group 90001 stands on cell (2, 0) of map 81001.</summary>
    BattlefieldScene Fight(int roll, Action setUp = null)
    {
        NewGame();
        GameInfo.enemyJiHeId = 90001;
        GameInfo.currentX = 2;
        GameInfo.currentY = 0;
        GameInfo.isAttack = true;
        // setUp runs after the new game and before the scene loads, so the config and hero changes
        // it makes are what the fight starts from.
        if (setUp != null) setUp();
        // The roller is installed just before the load, so the rolls the scene makes while
        // starting are forced too.
        UnityEngine.Random.rng = new Rolls(roll);
        player.Load("BattlefieldScene");
        return battle = GameObject.Find("BattlefieldScene").GetComponent<BattlefieldScene>();
    }

    static UserHeroInfo Hero(int id) { return UserConfigure.userHeroData.getUserHeroInfoForHero(id); }

    void RunUntil(Func<bool> done)
    {
        // This runs at most 5000 frames, and the assert then fails the test if the condition never
        // came true.
        for (int i = 0; i < 5000 && !done(); i++) Engine.Frame();
        Assert.True(done());
    }

    bool PageShown()
    {
        // This is true once either the revive page or the end page is up, and Strike and the
        // strike loops stop on it.
        return battle != null && (battle.fuHuoPage.activeSelf || battle.winOrLose.activeSelf);
    }

    /// <summary>Waits for the bar's turn and presses Enter with the pointer inside (from, to); false when a page came up instead.</summary>
    bool Strike(AttackController bar, string zone)
    {
        // The default band, for any zone other than red or yellow, runs from -400 up to the left
        // edge of whichever zone starts first.
        int from = -400, to = Math.Min(bar.red[0], bar.yellow[0]);
        if (zone == "red") { from = bar.red[0]; to = bar.red[1]; }
        // Yellow is taken on whichever side of red is wider. With yellow 0..200 and red 80..120
        // both sides are 80, which is not greater, so the right band 120..200 is used.
        if (zone == "yellow" && bar.red[0] - bar.yellow[0] > bar.yellow[1] - bar.red[1]) { from = bar.yellow[0]; to = bar.red[0]; }
        else if (zone == "yellow") { from = bar.red[1]; to = bar.yellow[1]; }
        // This leaves a margin of 10 on each side. For the band 120..200, mid is 160 and half is
        // 30, so the pointer must be between 130 and 190. A band of 20 or narrower leaves no room,
        // and the wait can then end only on a page.
        float mid = (from + to) / 2f, half = (to - from) / 2f - 10;
        RunUntil(() => PageShown() || (bar.isBegin && !bar.isAttack && Math.Abs(bar.kong.transform.localPosition.x - mid) < half));
        // A page that came up ends the strikes, which is what stops loops such as while
        // (Strike(...)).
        if (PageShown()) return false;
        player.Press("enter");
        return true;
    }

    [Fact]
    public void RedStrikesBeatBothEnemiesInOrderAndTheWinIsSavedAndShownOnTheMap()
    {
        Fight(99);   // the enemy always casts its skill; no buff lands; drops roll the first row
        // Two red strikes of 80 each use up the first enemy's 120 hp.
        Strike(battle.attackCon, "red");
        Strike(battle.attackCon, "red");
        RunUntil(() => battle.enemy != null && battle.enemy.name == "黄巾头目");
        // Strikes go on until the end page makes Strike return false.
        while (Strike(battle.attackCon, "red")) { }

        Assert.Equal(23, Hero(100001).hp);   // 300 - 83 - 97 - 97
        Assert.Contains("战斗胜利！", player.Texts());
        Assert.Contains("glod: 200", player.Texts());
        Assert.Contains("ietmName: 凝血丹", player.Texts());
        Assert.DoesNotContain("▶ 重新挑战", player.Texts());
        player.Press("enter");
        RunUntil(() => Engine.sceneName == "MapScene");
        player.Wait(3);

        Assert.DoesNotContain(player.Texts(), t => t.StartsWith("地图") && t.Contains("E"));
        Assert.True(GameObject.Find("MapScene").GetComponent<MapScene>().QuickReviveDialog.gameObject.activeSelf);
        // The 5200 is the 200 won here on top of the 5000 that the chest theory's miss row leaves.
        // The yao1 value of 4 is one drop of 凝血丹 X4.
        Assert.Contains("\"glod\":\"5200\"", Saved("UserGameInfo"));
        Assert.Contains("\"yao1\":\"4\"", Saved("UserGameInfo"));
        Assert.Contains("\"jingYan\":\"60\"", Saved("UserGameInfo"));
        Assert.Matches("\"attackPos\":\"[^\"]*2,0", Saved("UserMapInfo"));
    }

    [Fact]
    public void MissesLoseTheFightAndTheFreeRetreatHealsAndGoesToTheSiwangMap()
    {
        Fight(50);   // the enemy always attacks: 55 a hit
        while (Strike(battle.attackCon, "miss")) { }
        RunUntil(() => battle.fuHuoPage.activeSelf);
        Assert.Contains("全军覆没，是否花费299元宝复活全部武将？", player.Texts());
        float pointer = battle.attackCon.kong.transform.localPosition.x;
        player.Wait(1);
        // This is an exact float compare: with the revive page up, no frame moves the pointer.
        Assert.Equal(pointer, battle.attackCon.kong.transform.localPosition.x);   // the bar stays stopped
        Assert.Equal(0, battle.touArmy[0].hp.value);
        Assert.NotEqual(Color.white, battle.touArmy[0].tu.color);

        player.Press("enter");   // 放弃
        Assert.Contains("战斗失败", player.Texts());
        Assert.Contains("daoTui: 倒退至营地", player.Texts());
        player.Press("right");
        player.Press("enter");   // 撤退
        RunUntil(() => Engine.sceneName == "MapScene");

        Assert.Equal(81007, GameInfo.userGameInfo.currentMap);
        Assert.Equal(300, Hero(100001).hp);
        Assert.True(GameObject.Find("MapScene").GetComponent<MapScene>().ConsumeGuide.activeSelf);
    }

    [Fact]
    public void ThePaidReviveRefillsEveryHeroAndTheFightGoesOn()
    {
        // With 300 yuanbao, the 299 revive leaves 1, and hp 1 lets the first enemy hit of 55 end
        // the fight.
        Fight(50, () => { GameInfo.userGameInfo.yuanBao = 300; Hero(100001).hp = 1; });
        while (Strike(battle.attackCon, "miss")) { }
        RunUntil(() => battle.fuHuoPage.activeSelf);

        player.Press("right");
        player.Press("enter");   // 复活

        Assert.Equal(1, GameInfo.userGameInfo.yuanBao);
        Assert.Equal(300, Hero(100001).hp);
        Assert.False(battle.fuHuoPage.activeSelf);
        Assert.Contains("blom: 300/300", player.Texts());
        Assert.True(Strike(battle.attackCon, "yellow"));
        // From enemy 2001's 120 hp, a yellow hit of 60 minus defence 10 leaves 70, which shows the
        // fight went on.
        RunUntil(() => battle.enemy.hp == 70);
    }

    [Fact]
    public void ThePaidRestartCosts199AndGoesBackToTheMapStartHealed()
    {
        // 199 is exactly the restart's price, so the yuanbao end at 0.
        Fight(50, () => { GameInfo.userGameInfo.yuanBao = 199; Hero(100001).hp = 1; });
        while (Strike(battle.attackCon, "miss")) { }
        RunUntil(() => battle.fuHuoPage.activeSelf);

        player.Press("esc");     // the revive page gives way to the lose page
        player.Press("enter");   // 重新挑战
        RunUntil(() => Engine.sceneName == "MapScene");

        Assert.Equal(0, GameInfo.userGameInfo.yuanBao);
        Assert.Equal(81001, GameInfo.userGameInfo.currentMap);
        Assert.Equal(new[] { "0", "0" }, UserConfigure.userMapData.getUserMapInfoForId(81001).currentPos);
        Assert.Equal(300, Hero(100001).hp);
    }

    [Fact]
    public void ShortYuanbaoForTheReviveOpensTheQuickBuyBoxWhosePurchaseIsUnpaid()
    {
        // This is one short of the 299 the revive costs.
        Fight(50, () => { GameInfo.userGameInfo.yuanBao = 298; Hero(100001).hp = 1; });
        while (Strike(battle.attackCon, "miss")) { }
        RunUntil(() => battle.fuHuoPage.activeSelf);

        player.Press("right");
        player.Press("enter");   // 复活, short of 299
        Assert.NotNull(GameObject.Find("KuaiSuBuy(Clone)"));
        player.Press("enter");   // 购买

        Assert.Contains(AndroidJavaObject.calls, c => c.StartsWith("userBuy("));
        Assert.False(IGamePay._user.isBuy);
        // With the purchase unpaid, nothing changes: the yuanbao, the revive page and the fallen
        // hero stay as they were.
        Assert.Equal(298, GameInfo.userGameInfo.yuanBao);
        Assert.True(battle.fuHuoPage.activeSelf);
        Assert.Equal(0, Hero(100001).hp);
    }

    [Fact]
    public void EscMidFightOpensTheExitPageAndGivingUpShowsTheLosePage()
    {
        Fight(50);
        player.Press("esc");
        Assert.Contains("是否放弃战斗？", player.Texts());
        player.Press("right");
        player.Press("enter");   // 放弃战斗

        Assert.False(battle.tuiChuPage.activeSelf);
        Assert.Contains("战斗失败", player.Texts());
        Assert.False(battle.winOrLose.GetComponent<WinPage>().isWin);
    }

    [Theory]
    [InlineData("red", 5400, 8)]      // double gold, exp and counts: two drops of 凝血丹 X4
    [InlineData("yellow", 5200, 4)]
    [InlineData("miss", 5000, 0)]
    public void TheChestPaysByTheZoneAndEnterGoesBackToTheMap(string zone, int gold, int potions)
    {
        NewGame();
        GameInfo.dropId = 1000101;
        GameInfo.isAttack = true;
        UnityEngine.Random.rng = new Rolls(99);
        player.Load("DropAttackScene");
        DropAttackScene chest = GameObject.Find("DropAttackScene").GetComponent<DropAttackScene>();

        // One strike decides the chest. Red doubles what yellow pays (5400 against 5200 gold, 8
        // against 4 potions), and a miss leaves the new game's 5000.
        Strike(chest.attackCon, zone);
        RunUntil(() => chest.winOrLose.activeSelf);
        Assert.Contains(zone == "miss" ? "战斗失败" : "战斗胜利！", player.Texts());
        player.Press("enter");
        RunUntil(() => Engine.sceneName == "MapScene");

        Assert.Contains("\"glod\":\"" + gold + "\"", Saved("UserGameInfo"));
        Assert.Contains("\"yao1\":\"" + potions + "\"", Saved("UserGameInfo"));
    }

    [Theory]
    [InlineData("yellow", 10, 0, 0, 70)]      // attack 60 - defence 10
    [InlineData("red", 10, 0, 0, 40)]         // skill 龙胆 150%: 90 - 10
    [InlineData("yellow", 100, 0, 0, 119)]    // never under 1
    [InlineData("yellow", 10, 5005, 0, 58)]   // own attack +20%: 72 - 10
    [InlineData("yellow", 10, 0, 5002, 67)]   // target's defence -30%: 60 - 7
    public void AHitDealsAttackAndBuffsMinusDefenceAndBuffsAndAtLeastOne(string zone, int defence, int heroBuff, int enemyBuff, int hpLeft)
    {
        // Enemy 2001's config is changed before the scene loads, so the enemy starts the fight
        // with this defence. Its hp is 120, so 70 left means 50 dealt.
        Fight(99, () => GameConfigure.diRenData.getDiRenInfoForID(2001).fangYu = defence);
        if (heroBuff != 0) battle.army.setBuff(GameConfigure.buffData.getBuffInfoForID(heroBuff), 0);
        if (enemyBuff != 0) battle.enemy.setBuff(GameConfigure.buffData.getBuffInfoForID(enemyBuff), 0);

        Strike(battle.attackCon, zone);
        RunUntil(() => battle.army.isAttackOver);

        Assert.Equal(hpLeft, battle.enemy.hp);
    }

    /// <summary>
    /// The rows pin the edge: 49 lands the 50% bleed 5001 and 50 does not, so the roll must be
    /// below the chance.
    /// </summary>
    [Theory]
    [InlineData(49, 5001)]
    [InlineData(50, 0)]
    public void ASkillsBuffRollsAgainstTheSkillsOwnChance(int roll, int buff)
    {
        Fight(roll);   // 龙胆 bleeds at 50%; the plain attack carries no chance
        Strike(battle.attackCon, "red");
        RunUntil(() => battle.army.isAttackOver);

        Assert.Equal(buff, battle.enemy.buffInfo == null ? 0 : battle.enemy.buffInfo.id);
    }

    [Fact]
    public void AnEnemyKilledByItsBleedingStrikesNoMoreAndTheNextOneComes()
    {
        Fight(40, () => GameConfigure.diRenData.getDiRenInfoForID(2001).hp = 90);   // bleed lands; the enemy would attack
        Strike(battle.attackCon, "red");   // 90 - 80 leaves 10; the bleed's 12 ends it at its turn
        RunUntil(() => !battle.attackCon.isAttack);
        // The hero is still at full hp because the enemy, dead of its bleed, made no hit.
        Assert.Equal(300, Hero(100001).hp);

        // A miss passes the turn, and the fight must then bring on 黄巾头目.
        Strike(battle.attackCon, "miss");
        RunUntil(() => battle.enemy != null && battle.enemy.name == "黄巾头目");
    }

    [Fact]
    public void EveryBeatenEnemyOfTheGroupShowsDeadOnItsPortrait()
    {
        Fight(99, () =>
        {
            // Enemies 2001 and 2003 each fall to one red strike, so two strikes reach the third of
            // this reordered group.
            GameConfigure.jiHeData.getJiHeInfoForID(90001).diRens = new[] { "2001", "2003", "2002" };
            GameConfigure.diRenData.getDiRenInfoForID(2001).hp = 1;
            GameConfigure.diRenData.getDiRenInfoForID(2003).hp = 1;
        });
        Strike(battle.attackCon, "red");
        RunUntil(() => battle.enemy != null && battle.enemy.name == "山贼");
        Strike(battle.attackCon, "red");
        RunUntil(() => battle.enemy != null && battle.enemy.name == "黄巾头目");

        Assert.Equal(new[] { 1f, 0f, 0f }, new[] { battle.touEnemy[0].hp.value, battle.touEnemy[1].hp.value, battle.touEnemy[2].hp.value });
    }

    [Fact]
    public void ANewBuffReplacesTheOldOnesEffect()
    {
        // The config tables are loaded so the lookups below work without a scene.
        LoadJsonInfo.LoadJson();
        HeroAttackInfo unit = Build.Add<HeroAttackInfo>(Build.Obj("unit"));
        unit.setInfo(GameConfigure.diRenData.getDiRenInfoForID(2001));
        unit.setBuff(GameConfigure.buffData.getBuffInfoForID(5002), 60);   // defence -30%
        unit.setBuff(GameConfigure.buffData.getBuffInfoForID(5005), 60);   // attack +20%

        Assert.Equal(0, unit.buffFang);
        // 14 is 20% of enemy 2001's attack of 70, and the defence cut from 5002 is gone, leaving
        // 0.
        Assert.Equal(14, unit.buffAttack);
    }

    [Theory]
    [InlineData(5001, new[] { 0, 0, 0 }, new[] { 108, 96, 96 })]   // bleeds 12 for two turns, then ends
    [InlineData(5004, new[] { 1, 0, 0 }, new[] { 120, 120, 120 })] // frozen for one turn
    public void ABuffActsForItsTurnsThenEnds(int buffId, int[] skips, int[] hps)
    {
        LoadJsonInfo.LoadJson();
        HeroAttackInfo unit = Build.Add<HeroAttackInfo>(Build.Obj("unit"));
        unit.setInfo(GameConfigure.diRenData.getDiRenInfoForID(2001));
        unit.setBuff(GameConfigure.buffData.getBuffInfoForID(buffId), 60);

        // Each turn returns 1 when the unit loses that turn and applies the buff to hp. The bleed
        // takes 120 to 108, then 96, then stops, and the freeze skips only the first turn.
        for (int turn = 0; turn < 3; turn++)
        {
            Assert.Equal(skips[turn], unit.thisBuffBiaoXian());
            Assert.Equal(hps[turn], unit.hp);
        }
        Assert.Null(unit.buffInfo);
    }

    [Theory]
    [InlineData(29, 300)]   // under baiGaiLv 30: a miss
    [InlineData(30, 245)]   // up to 30 + huangGaiLv 50: the attack, 70 - 15
    [InlineData(80, 217)]   // the rest: the skill 妖术, 98 - 15
    public void TheEnemysRollFallsInItsMissAttackAndSkillBands(int roll, int hpLeft)
    {
        Fight(roll);
        // A miss deals nothing, so only the enemy's roll touches the hero, whose defence is 15.
        Strike(battle.attackCon, "miss");
        RunUntil(() => !battle.attackCon.isAttack);

        Assert.Equal(hpLeft, Hero(100001).hp);
    }

    [Fact]
    public void AFallenHeroIsReplacedByTheNextLivingOne()
    {
        Fight(50, () =>
        {
            // Hero 900234 joins second in line, and hp 1 lets the first enemy attack of 55 drop
            // hero 100001.
            GameInfo.setHero(GameConfigure.heroData.getHeroInfoForID(900234));
            GameInfo.heros.Add(900234);
            Hero(100001).hp = 1;
        });
        Strike(battle.attackCon, "miss");
        RunUntil(() => !battle.attackCon.isAttack);

        // One more wait lets the swap to the next hero show on the page.
        player.Wait();
        Assert.Equal(0, Hero(100001).hp);
        Assert.Equal("步练师", battle.army.name);
        Assert.Contains("name: 步练师", player.Texts());
        Assert.Contains("blom: 260/260", player.Texts());
        Assert.False(battle.fuHuoPage.activeSelf);
    }
}
