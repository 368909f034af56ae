/*
 * Holds one drop row. Scalar fields are int.Parsed or copied as text. The itemID and quanzhong
 * strings become lists of string arrays: they are split first on '|' into groups and then on ','
 * within each group.
 */
using UnityEngine;

using System.Collections.Generic;
using LitJson;
public class DropInfo
{
    public int id;

    public string tieTu;

    public int glod;

    public int exp;

    public int redWright;

    public int redPoint;

    public int huangWright;

    public int zhiZhenSuDu;
    /// <summary>
    /// Both lists start empty for each instance and resetInfo only appends, so a second call on the
    /// same instance adds the groups again.
    /// </summary>
    public List<string[]> itemID = new List<string[]>();

    public List<string[]> quanzhong = new List<string[]>();

    public DropInfo()
    { }

    public void resetInfo(JsonData data)
    {
        id = int.Parse(data["id"].ToString());

        tieTu = data["tieTu"].ToString();
        
        glod = int.Parse(data["glod"].ToString());

        exp = int.Parse(data["exp"].ToString());

        redWright = int.Parse(data["redWright"].ToString());

        redPoint = int.Parse(data["redPoint"].ToString());

        huangWright = int.Parse(data["huangWright"].ToString());

        zhiZhenSuDu = int.Parse(data["zhiZhenSuDu"].ToString());

        // Example: "101,2|305,1" gives [["101","2"],["305","1"]]. An empty string gives one group
        // [""]. Values stay strings for callers to parse.
        string[] _itemIDs = data["itemID"].ToString().Split('|');
        for (int i = 0; i < _itemIDs.Length; i++)
        {
            itemID.Add(_itemIDs[i].Split(','));
        }

        string[] _quanzhongs = data["quanzhong"].ToString().Split('|');
        for (int i = 0; i < _quanzhongs.Length; i++)
        {
            quanzhong.Add(_quanzhongs[i].Split(','));
        }
    }
}
