/*
 * Holds one item row: ID and pinZhi are int.Parsed and the rest are copied as text.
 * GameInfo.setItem switches on ID to pick which player counter to raise.
 */
using UnityEngine;

using LitJson;

public class ItemInfo
{

    public int ID;

    public string tieTu;
   
    public string name;
    
    public string tips;

    public int pinZhi;

    public ItemInfo()
    { }

    public void resetInfo(JsonData data)
    {
        ID = int.Parse(data["ID"].ToString());

        tieTu = data["tieTu"].ToString();

        name = data["name"].ToString();

        tips = data["tips"].ToString();

        pinZhi = int.Parse(data["pinZhi"].ToString());

    }
}
