/*
 * Loads drop rows from a JSON array into a dictionary keyed by id, and returns a row by id or null
 * when absent.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

// 掉落数据管理类
public class DropData
{
    // key id value DropInfo
    public Dictionary<int, DropInfo> drop = new Dictionary<int, DropInfo>();

    public DropData()
    { }

    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            DropInfo info = new DropInfo();

            info.resetInfo(data[i]);

            // Dictionary.Add throws on a repeated id, so each id may appear only once per load.
            drop.Add(int.Parse(data[i]["id"].ToString()), info);
        }
    }

    public DropInfo getDropInfoForID(int id)
    {
        DropInfo dropInfo = null;
        if (drop.TryGetValue(id, out dropInfo))
        {

            dropInfo = drop[id];
            return dropInfo;
        }
        return null;
    }
}
