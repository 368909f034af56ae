/*
 * Holds the current player's session state in static fields, together with the rules that change
 * it. These cover type matchup values, gold and experience gain with levelling, item, equipment
 * and hero grants, sale prices, and saving player, hero, map and equipment records to PlayerPrefs
 * as JSON array strings. setUserInfo must run first, because setGlod, both setExp overloads,
 * setItem and setUserGameInfo dereference userGameInfo. The levelling and price rules read
 * GameConfigure tables that must already be loaded. The popup helpers load a prefab from Resources
 * and place an instance under the given parent.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class GameInfo
{
    // 用户游戏基本数据
    public static UserGameInfo userGameInfo;
    //待上架礼包
    public static string[] liBaos;

    /// <summary>
    /// Hero ids taken from the non-empty slots of userGameInfo.matrix, in slot order; setUserInfo
    /// clears and rebuilds it.
    /// </summary>
    public static List<int> heros = new List<int>();

    //当前副本ID int
    public static int enemyJiHeId = 90001;

    public static int dropId = 1000101;
    //当前坐标ID
    public static int currentX = 0;

    public static int currentY = 0;
    //临时变量存储将要去的场景
    public static string nextScene = string.Empty;
    //地图数据是否已经加载
    public static bool isLoaded = false;

    public static bool isYinDao = false;

    public static string name = string.Empty;

    public static int[] yiJianMai = { 1, 2, 3, 0, 0 };

    public static string[] liBaoPaths = { "wsyhdlb1", "czlb" };

    //试炼选中武将和装备
    public static List<UserZBInfo> yiJianXuanZhongs = new List<UserZBInfo>();

    public static List<int> shiLianChou = new List<int>();

    //战斗是否有攻击
    public static bool isAttack = false;
    //判断是不是战斗失败
    public static bool isFaild = false;

    //礼包的开启状态数组
    public static bool[] liBaoOver = new bool[2];

    //物品字典
    public static Dictionary<string, ItemsInfo> items = new Dictionary<string, ItemsInfo>();

    //玩家的元宝(临时)
    public static double YunBi = 0;

    #region 爆点
    //检查是否把英雄全部拿全爆点判断
    public static bool[] isTanHaos = new bool[5];
    #endregion

    #region 充值与礼包区

    public static int[] YBandJBs = new int[] { 450 /*大哥购买礼包*/, 60 /*元宝大礼包*/, 65000 /*金币礼包*/, 12000 /*铜钱礼包*/, 2200 /*经验礼包*/,4500/*即将上线*/ };

    #endregion

    //玩家特惠礼包Id
    public static int yhczlbID = 0;

    //玩家元宝积分
    public static int yuanBaoJF = 0;

    //玩家积分领取状态(0无法领取,1已领取,2可领取)
    public static int JiFenLingQu = 1;

    public static bool hasYueKa = false;

    public static int YueKaCi = 30;

    public static bool todayYK = true;
	
    //buff所影响的克制关系

    public static int typeRestraint(int typeAttack, int typeDenfense)
    {
        // Returns a value from a table of attack types 1–5 against defence types 1–4. For example,
        // attack 2 on defence 1 gives 150 and attack 1 on defence 1 gives 50. Any other pair, such
        // as defence 5 or attack 0, breaks out of or skips the switch and gets 100.
        switch (typeAttack)
        {
            case 1:
                if (typeDenfense == 1)
                    return 50;
                if (typeDenfense == 2)
                    return 100;
                if (typeDenfense == 3)
                    return 150;
                if (typeDenfense == 4)
                    return 100;
                break;
            case 2:
                if (typeDenfense == 1)
                    return 150;
                if (typeDenfense == 2)
                    return 75;
                if (typeDenfense == 3)
                    return 100;
                if (typeDenfense == 4)
                    return 75;
                break;
            case 3:
                if (typeDenfense == 1)
                    return 100;
                if (typeDenfense == 2)
                    return 100;
                if (typeDenfense == 3)
                    return 75;
                if (typeDenfense == 4)
                    return 125;
                break;
            case 4:
                if (typeDenfense == 1)
                    return 100;
                if (typeDenfense == 2)
                    return 125;
                if (typeDenfense == 3)
                    return 75;
                if (typeDenfense == 4)
                    return 100;
                break;
            case 5:
                if (typeDenfense == 1)
                    return 50;
                if (typeDenfense == 2)
                    return 125;
                if (typeDenfense == 3)
                    return 125;
                if (typeDenfense == 4)
                    return 100;
                break;
        }
        return 100;
    }

    //当前玩家数据
    public static void setUserInfo(int id)
    {
        userGameInfo = UserConfigure.userGameData.getUserGameInfoForId(id);
        name = userGameInfo.name;
        // Cleared first so a repeated call replaces the lineup instead of appending to it.
        heros.Clear();
        for (int i = 0; i < userGameInfo.matrix.Length; i++)
        {
            // Empty slots are skipped and the rest must be integer text. For example, matrix
            // ["3","","7"] gives heros [3, 7].
            if (userGameInfo.matrix[i] != string.Empty)
            {
                heros.Add(int.Parse(userGameInfo.matrix[i]));
            }
        }

    }

    // 获取的并设置金币
    public static void setGlod(int num)
    {
        // num is added as given, so a negative value subtracts gold.
        userGameInfo.glod += num;
    }

    // 获取的并设置经验值
    //返回值 0,玩家等级满级, 1 玩家等级没达到极限  返回1后在外部可调用一次上阵系统经验增加方法
    public static int setExp(int num)
    {
        // Example: at lv 3 needing 100, with jingYan 80 and num 50, the total is 130 ≥ 100, so
        // jingYan becomes 30, lv becomes 4 and 1 is returned. Only one level is gained per call,
        // even when the remainder already exceeds the next level's requirement.
        if (userGameInfo.jingYan + num >= GameConfigure.levelData.getLevelInfoForID(userGameInfo.lv).exp)
        {
            // Levels rise only while lv is below 50. At 50 or above, experience is held one point
            // under the requirement and 0 is returned.
            if (userGameInfo.lv < 50)
            {
                userGameInfo.jingYan = userGameInfo.jingYan + num - GameConfigure.levelData.getLevelInfoForID(userGameInfo.lv).exp;
                userGameInfo.lv++;
                // Both notifications run after lv++ so they receive the new level.
                Umeng.GA.SetUserLevel(userGameInfo.lv);
                IGamePay._user.levelUp();
                return 1;
            }
            else
            {
                userGameInfo.jingYan = GameConfigure.levelData.getLevelInfoForID(userGameInfo.lv).exp - 1;
                return 0;
            }

        }
        else
        {
            // Below the threshold the gain simply accumulates, and 0 is returned, the same as at
            // the cap.
            userGameInfo.jingYan += num;
            return 0;
        }
    }
    //重载方法给战斗后英雄经验增加使用
    public static void setExp(UserHeroInfo hero, int num)
    {

        // exp sums the requirements of the levels already passed, and pass i tests whether
        // hero.exp + num covers that sum plus level dengJi + i. Example with player lv 10, dengJi
        // 2, exp 10, num 150, level 2 needing 100 and level 3 needing 200: at i=0, 160 ≥ 100, so
        // exp becomes 100. At i=1, 160 < 300, so hero.exp becomes 60 and dengJi becomes 3.
        int exp = 0;
        // The loop stops after 100 passes; if none of them returns, the hero is left unchanged.
        for (int i = 0; i < 100; i++)
        {
            if (hero.exp + num >= exp + GameConfigure.levelData.getLevelInfoForID(hero.dengJi + i).exp)
            {
                // A hero stops at the player's level. When the threshold is met there, experience
                // is held one point under that level's requirement and the remainder is dropped.
                if (hero.dengJi + i >= userGameInfo.lv)
                {
                    hero.exp = GameConfigure.levelData.getLevelInfoForID(hero.dengJi + i).exp - 1;
                    hero.dengJi += i ;
                    // HP is refilled to getHPAll only when at least one level was gained and hp is
                    // not 0, so a hero at 0 hp stays at 0.
                    if (i != 0  && hero.hp != 0)
                    {
                        hero.hp =hero.getHPAll();
                    }
                    return;
                }
                else
                {
                    exp += GameConfigure.levelData.getLevelInfoForID(hero.dengJi + i).exp;
                }
            }
            else
            {
                hero.exp = hero.exp + num - exp;
                hero.dengJi += i;
                if (i != 0 && hero.hp != 0)
                {
                    hero.hp = hero.getHPAll();
                }
                return;
            }
        }
    }

    //设置物品个数
    public static void setItem(ItemInfo info, int num)
    {
        // Each of the five listed IDs adds num to its own userGameInfo counter; any other ID
        // changes nothing.
        switch (info.ID)
        {
            case 800001:
                userGameInfo.jingYanDan += num;
                break;
            case 800002:
                userGameInfo.yao1 += num;
                break;
            case 800003:
                userGameInfo.yao2 += num;
                break;
            case 800004:
                userGameInfo.yao3 += num;
                break;
            case 800005:
                userGameInfo.yao4 += num;
                break;
        }
    }

    /// <summary>
    /// 传参，一个zb表的数据
    /// </summary>
    public static UserZBInfo setZhuangBei(ZhuangBeiInfo info)
    {
        // Creates a level-0 record with a fresh id from userZBData, registers it in ZB and returns
        // it.
        UserZBInfo userinfo = new UserZBInfo();

        userinfo.ZBId = info;

        userinfo.id = UserConfigure.userZBData.getNewId();

        userinfo.dengJi = 0;

        userinfo.jueSe = 0;

        UserConfigure.userZBData.ZB.Add(userinfo.id, userinfo);

       

        // isTanHaos[1] is set when shenZB is empty, or when the new item's pinZhi beats an entry
        // with the same buWei. For example, buWei 2 pinZhi 4 against a buWei 2 pinZhi 3 entry sets
        // it. This method only ever sets the flag, never clears it.
        if (UserConfigure.userZBData.shenZB.Count == 0)
        {

            isTanHaos[1] = true;

        }

        for (int i = 0; i < UserConfigure.userZBData.shenZB.Count; i++)
        {
            
            if (userinfo.ZBId.buWei == UserConfigure.userZBData.shenZB[i].ZBId.buWei)
            {
                if (userinfo.ZBId.pinZhi > UserConfigure.userZBData.shenZB[i].ZBId.pinZhi)
                {
                    isTanHaos[1] = true;
                }
            }
            
        }
        return userinfo;
    }
    //新武将
    public static UserHeroInfo setHero(HeroInfo hero)
    {
        // An already owned hero returns its existing record, so no duplicate is added and its
        // level and exp are left untouched.
        if (UserConfigure.userHeroData.getUserHeroInfoForHero(hero.id) != null)
        {
            return UserConfigure.userHeroData.getUserHeroInfoForHero(hero.id);
        }
        else
        {
            // New heroes start at level 1 with 0 exp, the table's base hp, and four equipment
            // slots holding "0".
            UserHeroInfo userinfo = new UserHeroInfo();

            userinfo.dengJi = 1;

            userinfo.exp = 0;

            userinfo.hero = hero;

            userinfo.hp = hero.hp;

            userinfo.zb = new string[4] { "0", "0", "0", "0" };

            UserConfigure.userHeroData.userHero.Add(userinfo.hero.id, userinfo);

            return userinfo;
        }
    }
    // 拼字体颜色
    public static string ziColor(string zi, int pinZi)
    {
        string ozi = string.Empty;
        // pinZi values 1 to 5 each choose a rich-text color tag to wrap zi. Any other value
        // returns an empty string, which drops the text.
        switch (pinZi)
        {
            case 1:
                ozi = "<color=#ffffff>" + zi + "</color>";
                break;
            case 2:
                ozi = "<color=#33e243>" + zi + "</color>";
                break;
            case 3:
                ozi = "<color=#8aafff>" + zi + "</color>";
                break;
            case 4:
                ozi = "<color=#ca12ff>" + zi + "</color>";
                break;
            case 5:
                ozi = "<color=#ffb634>" + zi + "</color>";
                break;
        }
        return ozi;
    }

    //返回装备出售价格
    public static int getZBJiaGe(UserZBInfo info)
    {
        int jg = info.ZBId.jiaGe;
        // Adds the gold of every upgrade step from level 2 through dengJi to the base price, then
        // halves the total with integer division. Example: jiaGe 100 and dengJi 3, with steps 2
        // and 3 costing 40 and 60, give (100 + 40 + 60) / 2 = 100. At dengJi 0 or 1 the loop is
        // skipped and the result is 50.
        for (int i = 2; i < info.dengJi + 1; i++)
        {
            jg += GameConfigure.zbqhData.getZBQHInfoForID(i).gold;
        }
        jg /= 2;
        return jg;
    }

    //当前游戏数据序列化
    public static void setUserGameInfo()
    {
        // Every value is stored as a string, and the single object is wrapped in brackets so the
        // saved text is a one-element JSON array.
        JsonData jd = new JsonData();

        jd["Id"] = userGameInfo.Id.ToString();

        string str = string.Empty;

        // Slots are comma-joined with empty ones kept, so ["3","","7"] becomes "3,,7" and each
        // slot keeps its position.
        for (int i = 0; i < userGameInfo.matrix.Length; i++)
        {
            if (i != userGameInfo.matrix.Length - 1)
            {
                str = str + userGameInfo.matrix[i] + ",";
            }
            else
            {
                str = str + userGameInfo.matrix[i];
            }

        }

        jd["matrix"] = str;

        jd["glod"] = userGameInfo.glod.ToString();

        jd["yuanBao"] = userGameInfo.yuanBao.ToString();

        // The saved name is the device identifier that Unity reports, not userGameInfo.name.
        jd["name"] = SystemInfo.deviceUniqueIdentifier;

        jd["lv"] = userGameInfo.lv.ToString();

        jd["jingYan"] = userGameInfo.jingYan.ToString();

        jd["jingYanDan"] = userGameInfo.jingYanDan.ToString();

        jd["yao1"] = userGameInfo.yao1.ToString();

        jd["yao2"] = userGameInfo.yao2.ToString();

        jd["yao3"] = userGameInfo.yao3.ToString();

        jd["yao4"] = userGameInfo.yao4.ToString();

        jd["currentMap"] = userGameInfo.currentMap.ToString();

        // yuanBaoJF and JiFenLingQu go into their own PlayerPrefs int keys alongside this string.
        PlayerPrefs.SetString("UserGameInfo", "[" + jd.ToJson() + "]");
        //玩家元宝积分
        PlayerPrefs.SetInt("yuanBaoJF", yuanBaoJF);
        //玩家积分领取状态(0无法领取,1已领取,2可领取)
        PlayerPrefs.SetInt("JiFenLingQu", JiFenLingQu);
    }
    //当前玩家英雄数据序列化
    public static void setUserHeroInfo()
    {
        // One JSON object per owned hero is appended with a trailing comma; the TrimEnd below
        // removes the last one.
        string str1 = "[";

        foreach (UserHeroInfo info in UserConfigure.userHeroData.userHero.Values)
        {
            JsonData jd = new JsonData();

            // Only the table id is saved for the hero; its HeroInfo is not written.
            jd["hero"] = info.hero.id.ToString();

            jd["dengJi"] = info.dengJi.ToString();

            jd["exp"] = info.exp.ToString();

            jd["hp"] = info.hp.ToString();

            // Slots are comma-joined; for example, {"0","12","0","0"} becomes "0,12,0,0".
            jd["zb"] = string.Join(",", info.zb);

            str1 = str1 + jd.ToJson() + ",";
        }

        // Strips the trailing comma; with no heroes there is none, giving "[]".
        PlayerPrefs.SetString("UserHeroInfo", str1.TrimEnd(',') + "]");

    }

    //当前玩家地图数据
    public static void setUserMapInfo()
    {
        string str1 = "[";

        // Each map entry becomes one object keyed by its scene id, with its list fields flattened
        // into strings.
        foreach (UserMapInfo info in UserConfigure.userMapData.map.Values)
        {
            JsonData jd = new JsonData();

            jd["Id"] = info.scene.id.ToString();

            string xingZouStr = string.Empty;

            // Each inner array is comma-joined and entries are separated by '|' with no trailing
            // bar, so [[1,2],[3,4]] becomes "1,2|3,4". An empty list gives an empty string.
            for (int i = 0; i < info.xingZou.Count; i++)
            {
                if (i == info.xingZou.Count - 1)
                {
                    xingZouStr += string.Join(",", info.xingZou[i]);
                }
                else
                {
                    xingZouStr = xingZouStr + string.Join(",", info.xingZou[i]) + "|";
                }
            }

            jd["xingZou"] = xingZouStr;

            jd["currentPos"] = string.Join(",", info.currentPos);

            // Uses the same '|' and ',' layout as xingZou.
            string attackPosStr = string.Empty;

            for (int i = 0; i < info.attackPos.Count; i++)
            {
                if (i == info.attackPos.Count - 1)
                {
                    attackPosStr += string.Join(",", info.attackPos[i]);
                }
                else
                {
                    attackPosStr = attackPosStr + string.Join(",", info.attackPos[i]) + "|";
                }
            }

            jd["attackPos"] = attackPosStr;

            // The same layout again, for dropPos.
            string dropPosStr = string.Empty;

            for (int i = 0; i < info.dropPos.Count; i++)
            {
                if (i == info.dropPos.Count - 1)
                {
                    dropPosStr += string.Join(",", info.dropPos[i]);
                }
                else
                {
                    dropPosStr = dropPosStr + string.Join(",", info.dropPos[i]) + "|";
                }
            }

            jd["dropPos"] = dropPosStr;

            str1 = str1 + jd.ToJson() + ",";
        }

        // As with heroes, an empty map leaves no comma and gives "[]".
        PlayerPrefs.SetString("UserMapInfo", str1.TrimEnd(',') + "]");
    }

    //当前玩家装备数据序列化
    public static void setUserZBInfo()
    {
        string str1 = "[";

        foreach (UserZBInfo info in UserConfigure.userZBData.ZB.Values)
        {
            JsonData jd = new JsonData();

            jd["id"] = info.id.ToString();

            // Only the table row's ID is saved, not the ZhuangBeiInfo itself.
            jd["ZBId"] = info.ZBId.ID.ToString();

            jd["dengJi"] = info.dengJi.ToString();

            jd["jueSe"] = info.jueSe.ToString();

            str1 = str1 + jd.ToJson() + ",";
        }
        string str2 = string.Empty;

        // An empty collection leaves no comma, giving "[]".
        if (str1.LastIndexOf(",") == -1)
        {
            str2 = str1 + "]";
        }
        else
        {
            // LastIndexOf finds the comma after the final object, because the commas between
            // fields inside each object all come earlier.
            str2 = str1.Remove(str1.LastIndexOf(","), 1) + "]";
        }

        PlayerPrefs.SetString("UserZBInfo", str2);
    }

    //弹窗实例
    public static void tanKuang(Transform parent, string zi)
    {
        // The prefab is loaded from Resources on each call, and setTextZi runs after placement to
        // set the message.
        GameObject g = Resources.Load(PathAllStatic.tanChuPath + "TanKuang", typeof(GameObject)) as GameObject;

        GameObject tk = Object.Instantiate(g);

        // Assigning transform.parent keeps the world position, so the local position and scale are
        // reset right after.
        tk.transform.parent = parent;

        tk.transform.localPosition = Vector3.zero;

        tk.transform.localScale = Vector3.one;

        tk.GetComponent<TanKuangTool>().setTextZi(zi);

    }

    //弹窗试炼广告实例
    public static GameObject ADTiShi(Transform parent)
    {
        // Uses the same loading and placement as tanKuang, but returns the instance for the caller
        // to configure.
        GameObject g = Resources.Load(PathAllStatic.tanChuPath + "ADTiShi", typeof(GameObject)) as GameObject;

        GameObject tk = Object.Instantiate(g);

        tk.transform.parent = parent;

        tk.transform.localPosition = Vector3.zero;

        tk.transform.localScale = Vector3.one;

        return tk;
    }

    //快速购买弹窗实例
    public static GameObject ksBuy(Transform parent,int type)
    {
        GameObject g = Resources.Load(PathAllStatic.tanChuPath + "KuaiSuBuy", typeof(GameObject)) as GameObject;

        GameObject tk = Object.Instantiate(g) as GameObject;

        tk.transform.parent = parent;

        tk.transform.localPosition = Vector3.zero;

        tk.transform.localScale = Vector3.one;

        // type is set before changeZi so the refreshed text uses it.
        tk.GetComponent<KuaiSuBuy>().type = type;

        tk.GetComponent<KuaiSuBuy>().changeZi();

        return tk;
    }

    //设置特惠礼包页面id
    public static void setUserCZLBId()
    {
        // Random.Range with int bounds excludes the maximum, so num runs from 0 to gift.Count − 1.
        // It indexes allLiBao, which GiftData fills with one entry per id.
        int num = Random.Range(0,GameConfigure.giftData.gift.Count);

        GiftInfo info = GameConfigure.giftData.allLiBao[num];

        // Types 1 and 3 whose first giftitem is an owned hero id are skipped by drawing again. The
        // return ends this call once the nested call has saved its pick.
        if (info.gifttype == 1 || info.gifttype ==3)
        {
            if (UserConfigure.userHeroData.getUserHeroInfoForHero(int.Parse(info.giftitem[0])) != null)
            {
                setUserCZLBId();
                return;
            }
        }

        // The id is saved and flushed with PlayerPrefs.Save before the static field is updated.
        PlayerPrefs.SetInt("yhczlbID", info.id);

        PlayerPrefs.Save();

        yhczlbID = info.id;
    }

    public static ItemsInfo getItemInfoForKey(string str)
    {
        ItemsInfo info=null;
        // An unknown key returns null rather than throwing.
        if (items.TryGetValue(str, out info))
        {
            return info;
        }
        return null;
    }
}
