/*
 * Loads enemy rows from a JSON array into a dictionary keyed by id, parsing each through
 * DiRenInfo.resetInfo, and returns a row by id or null when absent.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

// 敌人数据管理类
public class DiRenData
{
    // key id value DiRenInfo
    public Dictionary<int, DiRenInfo> diRen = new Dictionary<int, DiRenInfo>();

    public DiRenData()
    { }

    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            DiRenInfo info = new DiRenInfo();

            info.resetInfo(data[i]);

            // A repeated id makes Dictionary.Add throw, leaving the earlier rows loaded.
            diRen.Add(int.Parse(data[i]["id"].ToString()), info);
        }
    }

    public DiRenInfo getDiRenInfoForID(int id)
    {
        DiRenInfo diRenInfo = null;
        if (diRen.TryGetValue(id, out diRenInfo))
        {

            diRenInfo = diRen[id];
            return diRenInfo;
        }
        return null;
    }
}
