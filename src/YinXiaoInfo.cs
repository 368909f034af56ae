/*
 * Loads sound entries, each an ID and a lujing path, from a JSON array into a dictionary keyed by
 * ID, and looks one up, returning null for an unknown ID.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class YinXiaoInfo
{
    public int ID;
    public string lujing;


    public void resetInfo(JsonData data)
    {
        ID = int.Parse(data["ID"].ToString());
        lujing = data["lujing"].ToString();
    }
}

public class YinXiaoData
{
    public Dictionary<int, YinXiaoInfo> yinXiao = new Dictionary<int, YinXiaoInfo>();

    public void resetInfo(JsonData data)
    {
        int length = data.Count;
        for (int i = 0; i < length; i++)
        {
            YinXiaoInfo temp = new YinXiaoInfo();
            temp.resetInfo(data[i]);
            // A repeated ID makes Dictionary.Add throw.
            yinXiao.Add(int.Parse(data[i]["ID"].ToString()), temp);
        }

    }

    public YinXiaoInfo getYinXiaoInfoForID(int id)
    {
        YinXiaoInfo info = new YinXiaoInfo();
        if (yinXiao.TryGetValue(id, out info))
        {
            info = yinXiao[id];
            return info;
        }
        return null;

    }
}
