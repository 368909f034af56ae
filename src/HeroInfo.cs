/*
 * Holds one hero row: base stats, chengZhang values paired with them by name, skill and attack
 * ids, and text fields. resetInfo fills the fields from same-named JSON keys. GameInfo.setHero
 * keeps a reference to the instance and copies its hp as a new hero's starting hp.
 */
using UnityEngine;
using LitJson;
/// <summary>
/// 英雄数据类
/// </summary>
public class HeroInfo
{
    public int id;

    public string name;

    public string touXiang;

    public string jianJie;

    public string tieTu;

    public int gongJiType;

    public int hp;

    /// <summary>
    /// Each chengZhang field is stored next to the stat it is named after; this class keeps them
    /// separate and computes nothing from them.
    /// </summary>
    public int chengZhangXueLiang;

    public int gongJi;

    public int chengZhangGongJi;

    public int fangYu;

    public int chengZhangFangYu;

    public int skillId;

    public int attackId;

    public int zhiZhenSuDu;

    public int pinZhi;

    public int nestPinZhi;

    public int jiaZhi;

    public int attack_type;

    public int denfense_type;

    public HeroInfo()
    { }

    public void resetInfo(JsonData data)
    {
        id = int.Parse(data["id"].ToString());

        // Text fields are copied as the JSON value's string, while numeric fields throw on
        // non-integer text.
        name = data["name"].ToString();

        touXiang = data["touXiang"].ToString();

        jianJie = data["jianJie"].ToString();

        tieTu = data["tieTu"].ToString();

        gongJiType = int.Parse(data["gongJiType"].ToString());

        hp = int.Parse(data["hp"].ToString());

        chengZhangXueLiang = int.Parse(data["chengZhangXueLiang"].ToString());

        gongJi = int.Parse(data["gongJi"].ToString());

        chengZhangGongJi = int.Parse(data["chengZhangGongJi"].ToString());

        fangYu = int.Parse(data["fangYu"].ToString());

        chengZhangFangYu = int.Parse(data["chengZhangFangYu"].ToString());

        skillId = int.Parse(data["skillId"].ToString());

        attackId = int.Parse(data["attackId"].ToString());

        zhiZhenSuDu = int.Parse(data["zhiZhenSuDu"].ToString());

        jiaZhi = int.Parse(data["jiaZhi"].ToString());

        pinZhi = int.Parse(data["pinZhi"].ToString());

        nestPinZhi = int.Parse(data["nestPinZhi"].ToString());
    }
}
