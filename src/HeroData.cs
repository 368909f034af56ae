/*
 * Loads hero rows from a JSON array into a dictionary keyed by id, parsing each through
 * HeroInfo.resetInfo, and returns a row by id or null when absent.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
// 英雄数据管理类
/// </summary>
public class HeroData
{
    // key HeroId value HeroInfo
    public Dictionary<int, HeroInfo> hero = new Dictionary<int, HeroInfo>();

    public HeroData() 
    { }

    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            HeroInfo info = new HeroInfo();

            info.resetInfo(data[i]);

            // Dictionary.Add throws on a repeated id, so each hero id may appear only once per
            // load.
            hero.Add(int.Parse(data[i]["id"].ToString()), info);
        }
    }

       

    public HeroInfo getHeroInfoForID(int id)
    {
        HeroInfo heroInfo = null;
        if (hero.TryGetValue(id, out heroInfo))
        {

            heroInfo = hero[id];
            return heroInfo;
        }
        return null;
    }
}
