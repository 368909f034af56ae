/*
 * Tracks the player's equipment pieces, each an instance with its own id, a config template
 * (ZBId), a level and a jueSe value. UserZBData keys them by instance id and keeps two ordered
 * lists: shenZB for pieces with nonzero jueSe, rebuilt on load, and ZBPai for pieces with jueSe 0,
 * built only when setZBPaiXu runs. Both lists order by template pinZhi, then level, descending.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class UserZBInfo{
    public int id;
    public ZhuangBeiInfo ZBId;
    public int dengJi;
    public int jueSe;

	public void resetInfo(JsonData data){
        id = int.Parse(data["id"].ToString());
        // The equipment config in GameConfigure.zhuangBeiData must already be loaded; a missing
        // template id leaves ZBId null.
        ZBId = GameConfigure.zhuangBeiData.getZBInfoForID(int.Parse(data["ZBId"].ToString()));
        dengJi=int.Parse(data["dengJi"].ToString());
		jueSe=int.Parse(data["jueSe"].ToString());
	}
}

public class UserZBData
{
    public Dictionary<int, UserZBInfo> ZB = new Dictionary<int, UserZBInfo>();
    //特殊排序过的
    public List<UserZBInfo> ZBPai = new List<UserZBInfo>();
    public List<UserZBInfo> shenZB = new List<UserZBInfo>();

    public void resetInfo(JsonData data)
    {
        int length = data.Count;
        for (int i = 0; i < length; i++)
        {
            UserZBInfo temp = new UserZBInfo();
            temp.resetInfo(data[i]);
            // Keyed by instance id; a repeated id makes Add throw.
            ZB.Add(int.Parse(data[i]["id"].ToString()), temp);
        }
        setShenZBPaiXu();
    }

    public UserZBInfo getUserZBInfoForID(int id)
    {
        UserZBInfo info = new UserZBInfo();
        if (ZB.TryGetValue(id, out info))
        {
            info = ZB[id];
            return info;
        }
        return null;
    }

    /// <summary>
    /// Returns the smallest unused id from 1 to Count, else Count+1: ids {1,2,4} give 3, and ids
    /// {1,2,3} give 4.
    /// </summary>
    public int getNewId()
    {
        for (int i = 1; i < ZB.Count + 1; i++)
        {
            if (getUserZBInfoForID(i) == null)
            {
                return i;
            }
        }
        return ZB.Count + 1;
    }

    public void setShenZBPaiXu()
    {
        //当神装备排序
        shenZB.Clear();
        // Each piece goes before the first entry with lower pinZhi, or equal pinZhi and dengJi not
        // above its own; if none qualifies it is appended, so ties put the later piece in front.
        foreach (UserZBInfo item in ZB.Values)
        {
            if (item.jueSe == 0)
            {
                continue;
            }
            bool temp = false;
            for (int i = 0; i < shenZB.Count; i++)
            {
                temp = false;
                if (shenZB[i].ZBId.pinZhi > item.ZBId.pinZhi)
                {
                    continue;
                }
                else if (shenZB[i].ZBId.pinZhi == item.ZBId.pinZhi)
                {
                    if (shenZB[i].dengJi > item.dengJi)
                    {
                        continue;
                    }
                    else
                    {
                        shenZB.Insert(i, item);
                        temp = true;
                        break;
                    }
                }
                else if (shenZB[i].ZBId.pinZhi < item.ZBId.pinZhi)
                {
                    shenZB.Insert(i, item);
                    temp = true;
                    break;
                }
            }
            if (!temp)
            {
                shenZB.Add(item);
            }
        }


    }



/// <summary>
/// Same ordering as setShenZBPaiXu, applied to pieces with jueSe 0.
/// </summary>
public void setZBPaiXu()
    {
        ZBPai.Clear();
        foreach (UserZBInfo item in ZB.Values)
        {
            if (item.jueSe != 0)
            {
                continue;
            }
            bool temp = false;
            for (int i = 0; i < ZBPai.Count; i++)
            {
				temp=false;
                if (ZBPai[i].ZBId.pinZhi > item.ZBId.pinZhi)
                {
                    continue;
                }
                else if (ZBPai[i].ZBId.pinZhi == item.ZBId.pinZhi)
                {
                    if (ZBPai[i].dengJi > item.dengJi)
                    {
                        continue;
                    }
                    else
                    {
                        ZBPai.Insert(i, item);
                        temp = true;
                        break;
                    }
                }
                else if (ZBPai[i].ZBId.pinZhi < item.ZBId.pinZhi)
                {
                    ZBPai.Insert(i, item);
                    temp = true;
                    break;
                }
            }
            if (!temp)
            {
                ZBPai.Add(item);
            }
        }
    }

    /// <summary>
    /// Removes from ZB each ZBPai piece that is the same object as one in
    /// GameInfo.yiJianXuanZhongs; removeZB touches only ZB, so the loop over ZBPai is not
    /// disturbed, and ZBPai is rebuilt afterward.
    /// </summary>
    public void removeZBFor1Jian()
    {
        for (int i = 0; i < ZBPai.Count; i++)
        {
            for (int j = 0; j < GameInfo.yiJianXuanZhongs.Count; j++)
            {
                if (ZBPai[i] == GameInfo.yiJianXuanZhongs[j])
                {
                    removeZB(ZBPai[i]);
                }
            }
        }
		setZBPaiXu();
    }



    /// <summary>
    /// Removes by instance id; Dictionary.Remove ignores an id that is not present.
    /// </summary>
    public void removeZB(UserZBInfo info)
    {
        ZB.Remove(info.id);
    }


}
