using UnityEngine;
using System.Collections.Generic;
using LitJson;

// 礼包数据管理类
public class GiftData
{
    // key id value GiftInfo
    public Dictionary<int, GiftInfo> gift = new Dictionary<int, GiftInfo>();

    public List<GiftInfo> allLiBao = new List<GiftInfo>();

    public GiftData()
    { }

    /// <summary>
    /// Each row goes into both the id map and allLiBao, keeping load order for index access. A duplicate
    /// id throws before allLiBao is appended.
    /// </summary>
    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            GiftInfo info = new GiftInfo();

            info.resetInfo(data[i]);

            gift.Add(int.Parse(data[i]["id"].ToString()), info);

            allLiBao.Add(info);
            
        }
    }

    public GiftInfo getGiftInfoForID(int id)
    {
        GiftInfo giftInfo = null;
        if (gift.TryGetValue(id, out giftInfo))
        {

            giftInfo = gift[id];
            return giftInfo;
        }
        return null;
    }
}
