/*
 * Holds one buff row. resetInfo reads every field as the JSON value's text and int.Parses it, so a
 * non-integer value throws and stops the table load at that row.
 */
using UnityEngine;

using LitJson;

public class BuffInfo
{

    public int id;

    public int type;

    //加成种类
    public int typeLiangJi;

    //加成数量
    public int shuLiangJi;

    //生肖
    public int shengXiao;

    public int target;

    public BuffInfo()
    { }

    public void resetInfo(JsonData data)
    {
        id = int.Parse(data["id"].ToString());

        type = int.Parse(data["type"].ToString());

        typeLiangJi = int.Parse(data["typeLiangJi"].ToString());

        shuLiangJi = int.Parse(data["shuLiangJi"].ToString());

        shengXiao = int.Parse(data["shengXiao"].ToString());

        target = int.Parse(data["target"].ToString());

    }
}
