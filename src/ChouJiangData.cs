/*
 * Loads draw rows keyed by ID, then copies the rows whose shiLianChou is 1 into shiLian. A row is
 * found either by ID or by type plus a rolled number that falls inside the row's range.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

// 抽奖数据管理类
public class ChouJiangData
{
    // key ID value ChouJiangInfo
    public Dictionary<int, ChouJiangInfo> chouJiang = new Dictionary<int, ChouJiangInfo>();
    //试炼格式初始化
    public List<ChouJiangInfo> shiLian = new List<ChouJiangInfo>();
    public ChouJiangData()
    { }

    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            ChouJiangInfo info = new ChouJiangInfo();

            info.resetInfo(data[i]);

            chouJiang.Add(int.Parse(data[i]["ID"].ToString()), info);
        }
        // Runs after every row is in chouJiang so the filter sees all of them; it only appends to
        // shiLian.
        setShiLian();
    }

    public ChouJiangInfo getItemForQuanZhong(int type, int quanZhong)
    {
        foreach (ChouJiangInfo info in chouJiang.Values)
        {
            // Both bounds are inclusive and the first match in enumeration order wins. For
            // example, with type-1 rows spanning 1–50 and 51–100, a roll of 51 gives the second
            // row and 101 gives null.
            if (info.type == type && quanZhong >= info.quanZhong1 && quanZhong <= info.quanzhong2)
            {
                return info;
            }
        }
        return null;
    }

    void setShiLian()
    {
        foreach (ChouJiangInfo info in chouJiang.Values)
        {
            if (info.shiLianChou == 1)
            {
                shiLian.Add(info);
            }
        }
    }

    public ChouJiangInfo getChouJiangInfoForID(int id)
    {
        ChouJiangInfo chouJiangInfo = null;
        if (chouJiang.TryGetValue(id, out chouJiangInfo))
        {

            chouJiangInfo = chouJiang[id];
            return chouJiangInfo;
        }
        return null;
    }
}
