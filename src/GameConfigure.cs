/*
 * Keeps one process-wide instance of each configuration table in static fields, with one reset
 * method per table that passes a parsed JSON array straight to that table's resetInfo. The
 * instances are created when the class initializes and are not replaced here. Loaders such as
 * HeroData and DropData add rows with Dictionary.Add, so calling their reset method twice with the
 * same ids throws. GameInfo reads levelData, zbqhData and giftData, so those tables must be loaded
 * before its levelling, sale-price and gift methods run.
 */
using UnityEngine;
using LitJson;

// 游戏相关配置方法类
public class GameConfigure
{
    // 英雄数据集
    public static HeroData heroData = new HeroData();
    public static DropData dropData = new DropData();
    public static SceneData sceneData = new SceneData();
    public static BuffData buffData = new BuffData();
    public static DiRenData diRenData = new DiRenData();
    public static LevelData levelData = new LevelData();
    public static SkillData skillData = new SkillData();
    public static JiHeData jiHeData = new JiHeData();
    public static ZhuangBeiData zhuangBeiData = new ZhuangBeiData();
    public static ZBQHData zbqhData = new ZBQHData();

    public static ChouJiangData cjData = new ChouJiangData();

    public static ItemData itemData = new ItemData();

    public static YinXiaoData yinXiaoData = new YinXiaoData();

    //积分配置
    public static JiFenData jiFenData = new JiFenData();

    //礼包配置
    public static GiftData giftData = new GiftData();

    //重置英雄数据
    public static void resetHeroData(JsonData data)
    {
        heroData.resetInfo(data);
    }

    //重置掉落配置
    public static void resetDropData(JsonData data)
    {
        dropData.resetInfo(data);
    }

    public static void resetSceneData(JsonData data)
    {
        sceneData.resetInfo(data);
    }

    public static void resetBuffData(JsonData data)
    {
        buffData.resetInfo(data);
    }

    public static void resetDiRenData(JsonData data)
    {
        diRenData.resetInfo(data);
    }

    public static void resetLevelData(JsonData data)
    {
        levelData.resetInfo(data);
    }

    public static void resetSkillData(JsonData data)
    {
        skillData.resetInfo(data);
    }

    public static void resetJiHeData(JsonData data)
    {
        jiHeData.resetInfo(data);
    }

    public static void resetZhuangBeiData(JsonData data)
    {
        zhuangBeiData.resetInfo(data);
    }
    public static void resetZBQHData(JsonData data)
    {
        zbqhData.resetInfo(data);
    }
    //抽奖表
    public static void resetCJData(JsonData data)
    {
        // Besides the ID table, this also builds cjData.shiLian from the loaded rows.
        cjData.resetInfo(data);
    }

    public static void resetItemData(JsonData data)
    {
        itemData.resetInfo(data);
    }

    public static void resetYinXiaoData(JsonData data)
    {
        yinXiaoData.resetInfo(data);
    }
    //重置积分
    public static void resetJiFenData(JsonData data)
    {
        jiFenData.resetInfo(data);
    }
    //重置礼包
    public static void resetGiftData(JsonData data)
    {
        // Also fills giftData.allLiBao, which GameInfo.setUserCZLBId indexes by position.
        giftData.resetInfo(data);
    }
}
