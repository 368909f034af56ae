/*
 * Loads jiHe rows from a JSON array into a dictionary keyed by id, parsing each through
 * JiHeInfo.resetInfo, and returns a row by id or null when absent.
 */
using UnityEngine;

using System.Collections.Generic;
using LitJson;

//关卡数据管理类
public class JiHeData
{
    public Dictionary<int, JiHeInfo> jiHe = new Dictionary<int, JiHeInfo>();

    public JiHeData()
    {

    }
    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            JiHeInfo info = new JiHeInfo();

            info.resetInfo(data[i]);

            // A repeated id makes Dictionary.Add throw partway through the load.
            jiHe.Add(int.Parse(data[i]["id"].ToString()), info);
        }
    }
    public JiHeInfo getJiHeInfoForID(int id)
    {
        JiHeInfo jiHeInfo = null;
        if (jiHe.TryGetValue(id, out jiHeInfo))
        {

            jiHeInfo = jiHe[id];
            return jiHeInfo;
        }
        return null;
    }

}
