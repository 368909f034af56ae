/*
 * Left half of the single-item upgrade panel. It shows the item's current name and stats next to
 * those of the next level, with that level's gold cost. qiang1Btn buys one level and qiang2Btn
 * buys as many as gold and the player's level allow; both pay through setGlod and return a status
 * code. setInfo must run first, because it sets info and the cost entry that both buttons read.
 */
using UnityEngine;
using UnityEngine.UI;

public class TieJiangQHTLeft : MonoBehaviour
{
    public Text Name00;
    public Text[] shuXing00s;
    public Text Name01;
    public Text[] shuXing01s;
    public Text qiang1Zi;
    public UserZBInfo info;
    public GameObject maxZi;
    ZBQHInfo zbInfo;
    /// <summary>
    /// Gold spent by qiang2Btn since the last setInfo.
    /// </summary>
    public int xiaoHaoGlod;
    void Start()
    {

    }
    public void setInfo(UserZBInfo _info)
    {
        maxZi.SetActive(false);
        xiaoHaoGlod = 0;
        // Clears both columns so setInfoView fills them from the first empty slot; shuXing01s
        // needs at least as many entries as shuXing00s.
        for (int i = 0; i < shuXing00s.Length; i++)
        {
            shuXing00s[i].text = string.Empty;
            shuXing01s[i].text = string.Empty;
        }
        Name01.text = string.Empty;
        info = _info;
        Name00.text = GameInfo.ziColor(info.ZBId.name + "  LV." + info.dengJi, info.ZBId.pinZhi);
        setInfoView(shuXing00s, info.dengJi);

       
        // At the player's level no next level is shown and zbInfo is not reloaded.
        if (info.dengJi == GameInfo.userGameInfo.lv)
        {//强化到最高级
            maxZi.SetActive(true);
            qiang1Zi.text = "不可强化";
        }
        else
        {
            zbInfo = GameConfigure.zbqhData.getZBQHInfoForID(info.dengJi + 1);
            qiang1Zi.text = "强化（" + zbInfo.gold + "金币）";
            Name01.text = GameInfo.ziColor(info.ZBId.name + "  LV." + (info.dengJi + 1), info.ZBId.pinZhi);
            setInfoView(shuXing01s, info.dengJi + 1);
        }

    }
    /// <summary>
    /// Status: 1 at the level cap, 2 after buying one level, 3 when gold is short, 0 otherwise.
    /// zbInfo still holds the cost just paid until setInfo reloads it.
    /// </summary>
    public int qiang1Btn()
    {
        if (info.dengJi == GameInfo.userGameInfo.lv)
        {
            return 1;
        }
        if (zbInfo.gold <= GameInfo.userGameInfo.glod
            && info.dengJi < GameInfo.userGameInfo.lv)
        {
            GameInfo.setGlod(zbInfo.gold * -1);
            info.dengJi++;
            return 2;
        }
        else if (zbInfo.gold > GameInfo.userGameInfo.glod)
        {
            return 3;
        }
        return 0;
    }

    /// <summary>
    /// Status: 1 already at the cap, 2 stopped by gold after at least one level, 3 reached the cap,
    /// 4 could not afford one level. Example: level 3, player level 5, 500 gold, costs 200 then
    /// 400; it pays 200 to reach level 4, then 400 &gt; 300 left, so it returns 2 with xiaoHaoGlod
    /// 200.
    /// </summary>
    public int qiang2Btn()
    {
        if (info.dengJi == GameInfo.userGameInfo.lv)
        {
            return 1;
        }
        for (int i = 0; i < 1000; i++)
        {
            if (zbInfo.gold <= GameInfo.userGameInfo.glod
            && info.dengJi < GameInfo.userGameInfo.lv)
            {
                GameInfo.setGlod(zbInfo.gold * -1);
                xiaoHaoGlod += zbInfo.gold;
                info.dengJi++;
                zbInfo = GameConfigure.zbqhData.getZBQHInfoForID(info.dengJi + 1);
            }
            else
            {
                if (zbInfo.gold > GameInfo.userGameInfo.glod
            && info.dengJi < GameInfo.userGameInfo.lv && i != 0)
                {
                    return 2;
                }
                if (info.dengJi == GameInfo.userGameInfo.lv)
                {
                    return 3;
                }
                if (zbInfo.gold > GameInfo.userGameInfo.glod
            && info.dengJi < GameInfo.userGameInfo.lv && i == 0)
                {
                    return 4;
                }
            }
        }
        Debug.Log(xiaoHaoGlod);
        return 0;
    }

    /// <summary>
    /// Fills the next empty text slots in the order hp, defense, attack, then two flat stats,
    /// skipping any that are 0; stats beyond the last slot are dropped. The first three grow with
    /// level as base + (dengJi - 1) * growth, so base 10 with growth 3 at level 4 shows 19.
    /// </summary>
    public void setInfoView(Text[] sx, int dengJi)
    {
        if (info.ZBId.hp != 0)
        {
            for (int i = 0; i < sx.Length; i++)
            {
                if (sx[i].text == string.Empty)
                {
                    sx[i].text = "生命 +" + (info.ZBId.hp + (dengJi - 1) * info.ZBId.chengZhangXueLiang);
                    break;
                }
            }
        }
        if (info.ZBId.fangYu != 0)
        {
            for (int i = 0; i < sx.Length; i++)
            {
                if (sx[i].text == string.Empty)
                {
                    sx[i].text = "防御 +" + (info.ZBId.fangYu + (dengJi - 1) * info.ZBId.chengZhangFangYu);
                    break;
                }
            }
        }
        if (info.ZBId.gongJi != 0)
        {
            for (int i = 0; i < sx.Length; i++)
            {
                if (sx[i].text == string.Empty)
                {
                    sx[i].text = "攻击 +" + (info.ZBId.gongJi + (dengJi - 1) * info.ZBId.chengZhangGongJi);
                    break;
                }
            }
        }

        if (info.ZBId.zhiZhen != 0)
        {
            for (int i = 0; i < sx.Length; i++)
            {
                if (sx[i].text == string.Empty)
                {
                    sx[i].text = "指针减速 +" + (info.ZBId.zhiZhen);
                    break;
                }
            }
        }
        if (info.ZBId.hongZengJia != 0)
        {
            for (int i = 0; i < sx.Length; i++)
            {
                if (sx[i].text == string.Empty)
                {
                    sx[i].text = "技能区间 +" + (info.ZBId.hongZengJia);
                    break;
                }
            }
        }
    }
    void Update()
    {

    }
}
