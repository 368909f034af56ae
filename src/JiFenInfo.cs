/*
 * Holds one jiFen row of three integers, each int.Parsed from the text of the same-named JSON key.
 */
using UnityEngine;

using LitJson;

public class JiFenInfo {

    public int id;

    public int jifen;

    public int giftyuanbao;

    public JiFenInfo()
    { }

    public void resetInfo(JsonData data)
    {
        id = int.Parse(data["id"].ToString());

        jifen = int.Parse(data["jifen"].ToString());

        giftyuanbao = int.Parse(data["giftyuanbao"].ToString());

    }

}
