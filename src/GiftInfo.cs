/*
 * Holds one gift row. giftitem is the comma-split text, so "5,2" gives ["5","2"];
 * GameInfo.setUserCZLBId reads its first entry as a hero id.
 */
using UnityEngine;

using LitJson;

public class GiftInfo {

    public int id;

    public string giftname;

    public int gifttype;

    public string[] giftitem;

    public GiftInfo()
    { }

    public void resetInfo(JsonData data)
    {
        id = int.Parse(data["id"].ToString());

        giftname = data["giftname"].ToString();

        gifttype = int.Parse(data["gifttype"].ToString());

        giftitem = data["giftitem"].ToString().Split(',');

    }

}
