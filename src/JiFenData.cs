/*
 * Loads jiFen rows from a JSON array into a dictionary keyed by id, and returns a row by id or
 * null when absent.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

// 积分数据管理类
public class JiFenData
{
    // key id value JiFenInfo
    public Dictionary<int, JiFenInfo> jiFen = new Dictionary<int, JiFenInfo>();

    public JiFenData()
    { }

    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            JiFenInfo info = new JiFenInfo();

            info.resetInfo(data[i]);

            // Dictionary.Add throws on a repeated id, leaving the rows before it loaded.
            jiFen.Add(int.Parse(data[i]["id"].ToString()), info);
        }
    }

    public JiFenInfo getJiFenInfoForID(int id)
    {
        JiFenInfo jiFenInfo = null;
        if (jiFen.TryGetValue(id, out jiFenInfo))
        {

            jiFenInfo = jiFen[id];
            return jiFenInfo;
        }
        return null;
    }
}
