/*
 * Holds one draw row parsed from JSON. quanZhong1 and quanzhong2 are the inclusive bounds that
 * ChouJiangData.getItemForQuanZhong tests, and a shiLianChou of 1 puts the row into
 * ChouJiangData.shiLian.
 */
using UnityEngine;

using LitJson;

public class ChouJiangInfo
{

    public int ID;
    
    public int type;

    public int itemType;

    public int itemId;

    public int shuLiang;

    public int shiLianChou;

    public int quanZhong1;

    public int quanzhong2;

    public ChouJiangInfo()
    { }

    public void resetInfo(JsonData data)
    {
        ID = int.Parse(data["ID"].ToString());

        type = int.Parse(data["type"].ToString());

        itemType = int.Parse(data["itemType"].ToString());

        itemId = int.Parse(data["itemId"].ToString());

        shuLiang = int.Parse(data["shuLiang"].ToString());

        shiLianChou = int.Parse(data["shiLianChou"].ToString());

        quanZhong1 = int.Parse(data["quanZhong1"].ToString());

        // The upper-bound key has a lowercase z, unlike quanZhong1, and must match the JSON
        // exactly.
        quanzhong2 = int.Parse(data["quanzhong2"].ToString());

    }
}
