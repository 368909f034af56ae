/*
 * Loads a JSON array of buff rows into a dictionary keyed by each row's id, and returns a row by
 * id or null when the id is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

// Buff数据管理类
public class BuffData
{
    // key id value BuffInfo
    public Dictionary<int, BuffInfo> buff = new Dictionary<int, BuffInfo>();

    public BuffData()
    { }

    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            BuffInfo info = new BuffInfo();

            info.resetInfo(data[i]);

            // Dictionary.Add throws on a repeated id, so loading the same rows twice into this
            // instance fails.
            buff.Add(int.Parse(data[i]["id"].ToString()), info);
        }
    }

    public BuffInfo getBuffInfoForID(int id)
    {
        BuffInfo bufflInfo = null;
        if (buff.TryGetValue(id, out bufflInfo))
        {

            bufflInfo = buff[id];
            return bufflInfo;
        }
        return null;
    }
}
