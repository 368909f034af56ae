using UnityEngine;
using System.Collections.Generic;
using LitJson;

// 积分数据管理类
public class JiFenData
{
    // key id value JiFenInfo
    public Dictionary<int, JiFenInfo> drop = new Dictionary<int, JiFenInfo>();

    public JiFenData()
    { }

    /// <summary>
    /// Keyed by "id". A duplicate throws on Add.
    /// </summary>
    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            JiFenInfo info = new JiFenInfo();

            info.resetInfo(data[i]);

            drop.Add(int.Parse(data[i]["id"].ToString()), info);
        }
    }

    /// <summary>
    /// Returns null when the id is absent.
    /// </summary>
    public JiFenInfo getSceneInfoForID(int id)
    {
        JiFenInfo jiFenInfo = null;
        if (drop.TryGetValue(id, out jiFenInfo))
        {

            jiFenInfo = drop[id];
            return jiFenInfo;
        }
        return null;
    }
}
