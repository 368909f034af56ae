// The first start's loading: the tables from src/Resources/Info and the fresh save, read back.
using Xunit;

public class LoadTests : GameTest
{
    [Fact]
    public void EveryTableLoadsWithTheIdsTheCodeNames()
    {
        // LoadJson fills every GameConfigure table at once; the asserts spot-check ids the game
        // looks up by number, such as map 81001 whose nextId leads on to 81002.
        LoadJsonInfo.LoadJson();

        Assert.Equal("赵云", GameConfigure.heroData.getHeroInfoForID(100001).name);
        Assert.Equal("步练师", GameConfigure.heroData.getHeroInfoForID(900234).name);
        SceneInfo map = GameConfigure.sceneData.getSceneInfoForID(81001);
        Assert.Equal(81002, map.nextId);
        Assert.NotNull(GameConfigure.sceneData.getSceneInfoForID(81007));
        Assert.Equal(new[] { "2001", "2002" }, GameConfigure.jiHeData.getJiHeInfoForID(90001).diRens);
        Assert.NotNull(GameConfigure.dropData.getDropInfoForID(1000101));
        Assert.Equal(50, GameConfigure.levelData.level.Count);
        // The upgrade table must answer for every level from 1 through 51, one more than the 50
        // rows of the level table.
        for (int lv = 1; lv <= 51; lv++) Assert.NotNull(GameConfigure.zbqhData.getZBQHInfoForID(lv));
        Assert.Equal("七星刀", GameConfigure.zhuangBeiData.getZBInfoForID(110013).name);
        for (int id = 800001; id <= 800005; id++) Assert.NotNull(GameConfigure.itemData.getItemInfoForID(id));
        Assert.NotEmpty(GameConfigure.cjData.shiLian);
        Assert.NotNull(GameConfigure.jiFenData.getJiFenInfoForID(1));
        Assert.NotEmpty(GameConfigure.giftData.allLiBao);
        Assert.NotNull(GameConfigure.yinXiaoData.getYinXiaoInfoForID(map.musicID));
    }

    [Fact]
    public void TheFirstSaveLoadsBackWithTheStartingHeroAtFullHp()
    {
        // Loading HomeScene writes the first save; Restart then starts over on those prefs, so the
        // three loads below read it back.
        player.Load("HomeScene");
        Restart();

        LoadJsonInfo.LoadJson();
        LoadUserInfo.LoadJson();
        GameInfo.setUserInfo(1);

        Assert.Equal(new[] { 100001 }, GameInfo.heros);
        UserHeroInfo hero = UserConfigure.userHeroData.getUserHeroInfoForHero(100001);
        // Full health means hp equals getHPAll, which is 300 for the starting hero 100001.
        Assert.Equal(hero.getHPAll(), hero.hp);
        Assert.Equal(300, hero.hp);
        Assert.Equal(5000, GameInfo.userGameInfo.glod);
        Assert.Equal(81001, GameInfo.userGameInfo.currentMap);
    }
}
