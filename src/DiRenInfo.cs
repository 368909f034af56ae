/*
 * Holds one enemy row. name, touXiang and tieTu are copied as text, and every other field is
 * int.Parsed from the same-named JSON key, so one non-integer value throws and stops DiRenData's
 * load at that row.
 */
using UnityEngine;

using LitJson;
public class DiRenInfo {

    public int id;

    public int pinZhi;

    public int biaoXianClass;

    public string name;

    public string touXiang;

    public string tieTu;

    public int attackType;

    public int hp;

    public int attack;

    public int fangYu;

    public int attackId;

    public int skillId;

    public int baiGaiLv;

    public int redGaiLv;

    public int huangGaiLv;

    public int redWright;

    public int redPoint;

    public int huangWright;

    public DiRenInfo()
    { }

    public void resetInfo(JsonData data)
    {
        id = int.Parse(data["id"].ToString());

        pinZhi = int.Parse(data["pinZhi"].ToString());

        biaoXianClass = int.Parse(data["biaoXianClass"].ToString());

        // Text fields keep the JSON value's string form unchanged.
        name = data["name"].ToString();

        touXiang = data["touXiang"].ToString();

        tieTu = data["tieTu"].ToString();

        attackType = int.Parse(data["attackType"].ToString());

        hp = int.Parse(data["hp"].ToString());

        attack = int.Parse(data["attack"].ToString());

        fangYu = int.Parse(data["fangYu"].ToString());

        attackId = int.Parse(data["attackId"].ToString());

        skillId = int.Parse(data["skillId"].ToString());

        baiGaiLv = int.Parse(data["baiGaiLv"].ToString());

        redGaiLv = int.Parse(data["redGaiLv"].ToString());

        huangGaiLv = int.Parse(data["huangGaiLv"].ToString());

        // Keys spelled with "Wright" must match the JSON exactly; DropInfo reads the same three
        // keys.
        redWright = int.Parse(data["redWright"].ToString());

        redPoint = int.Parse(data["redPoint"].ToString());

        huangWright = int.Parse(data["huangWright"].ToString());
    }
}
