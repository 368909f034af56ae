/*
 * Parses equipment templates from JSON and indexes them by ID; UserZBInfo points at one through
 * its ZBId, and getZBInfoForID returns null for an unknown ID. Each template's stats feed
 * UserHeroInfo and the ordering in UserZBData.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class ZhuangBeiInfo
{
    /// <summary>
    /// pinZhi is the first sort key for the equipment lists in UserZBData, higher first.
    /// </summary>
    public int pinZhi;
    public int ID;
    public string tieTu;
    public string name;
    public string tips;
    public int buWei;
    public int zhiYe;
    /// <summary>
    /// hp, gongJi and fangYu each come with a per-level growth; a piece at level L adds base +
    /// (L-1) * growth, so gongJi 8, growth 2, level 4 gives 14.
    /// </summary>
    public int hp;
    public int chengZhangXueLiang;
    public int gongJi;
    public int chengZhangGongJi;
    public int fangYu;
    public int chengZhangFangYu;
    /// <summary>
    /// zhiZhen is subtracted from the hero's zhiZhenSuDu, and hongZengJia is summed with no level
    /// growth.
    /// </summary>
    public int zhiZhen;
    public int hongZengJia;
    public int jiaGe;

    public void resetInfo(JsonData data)
    {
        pinZhi = int.Parse(data["pinZhi"].ToString());
        ID = int.Parse(data["ID"].ToString());
        tieTu = data["tieTu"].ToString();
        name = data["name"].ToString();
        tips = data["tips"].ToString();
        buWei = int.Parse(data["buWei"].ToString());
        zhiYe = int.Parse(data["zhiYe"].ToString());
        hp = int.Parse(data["hp"].ToString());
        chengZhangXueLiang = int.Parse(data["chengZhangXueLiang"].ToString());
        gongJi = int.Parse(data["gongJi"].ToString());
        chengZhangGongJi = int.Parse(data["chengZhangGongJi"].ToString());
        fangYu = int.Parse(data["fangYu"].ToString());
        chengZhangFangYu = int.Parse(data["chengZhangFangYu"].ToString());
        zhiZhen = int.Parse(data["zhiZhen"].ToString());
        hongZengJia = int.Parse(data["hongZengJia"].ToString());
        jiaGe = int.Parse(data["jiaGe"].ToString());
    }
}

public class ZhuangBeiData
{
    public Dictionary<int, ZhuangBeiInfo> zhuangBei = new Dictionary<int, ZhuangBeiInfo>();

    public void resetInfo(JsonData data)
    {

        int length = data.Count;
        for (int i = 0; i < length; i++)
        {
            ZhuangBeiInfo temp = new ZhuangBeiInfo();
            temp.resetInfo(data[i]);
            zhuangBei.Add(int.Parse(data[i]["ID"].ToString()), temp);
        }

    }

    public ZhuangBeiInfo getZBInfoForID(int id)
    {
        ZhuangBeiInfo info = new ZhuangBeiInfo();
        if (zhuangBei.TryGetValue(id, out info))
        {
            info = zhuangBei[id];
            return info;
        }
        return null;

    }
}
