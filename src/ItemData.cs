/*
 * Loads item rows from a JSON array into a dictionary keyed by each row's ID, and returns a row by
 * ID or null when absent.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

// 物品数据管理类
public class ItemData
{
    // key ID value ItemInfo
    public Dictionary<int, ItemInfo> item = new Dictionary<int, ItemInfo>();

    public ItemData()
    { }

    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            ItemInfo info = new ItemInfo();

            info.resetInfo(data[i]);

            // The key is read from the upper-case "ID" field, and a repeated ID makes Add throw.
            item.Add(int.Parse(data[i]["ID"].ToString()), info);
        }
    }

    public ItemInfo getItemInfoForID(int id)
    {
        ItemInfo itemInfo = null;
        if (item.TryGetValue(id, out itemInfo))
        {

            itemInfo = item[id];
            return itemInfo;
        }
        return null;
    }
}
