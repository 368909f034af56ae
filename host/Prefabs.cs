// The start's prefabs: one for every path the code loads as a GameObject, and the page and row
// prefabs that the scenes' scripts hold. Art is left blank; labels stand for what the art says.
using System;
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Prefabs
{
    /// <summary>
    /// Each entry pairs a path, mostly a PathAllStatic prefix plus a name, with the function that
    /// builds its prefab.
    /// </summary>
    internal static void Register()
    {
        Prefab(PathAllStatic.tanChuPath + "TanKuang", () =>
        {
            TanKuangTool popup = Make<TanKuangTool>("TanKuang");
            Clip(popup.gameObject, "", 1.5, "animOver");
            return popup.gameObject;
        });
        Prefab(PathAllStatic.tanChuPath + "KuaiSuBuy", () =>
        {
            KuaiSuBuy buy = Make<KuaiSuBuy>("KuaiSuBuy");
            Buttons(buy.gameObject, "购买", "取消");
            Label("元宝不足，是否花费30元购买450元宝？", buy.yuanBaoPage);
            Label("金币不足，是否花费450元宝兑换65000金币？", buy.glodPage);
            return buy.gameObject;
        });
        Prefab(PathAllStatic.tanChuPath + "erCiQueRen", () =>
        {
            ErCiQueRenKuang box = Make<ErCiQueRenKuang>("erCiQueRen");
            Buttons(box.gameObject, "确认", "取消");
            return box.gameObject;
        });
        // SevenDays takes the seven rewards in day order, so day 1 of DL7R1 reads "第1天 七星刀".
        Prefab(PathAllStatic.tanChuPath + "DL7R1", () => SevenDays("DL7R1", "七星刀", "280元宝", "大还丹X5", "连环甲", "经验丸X10", "玄铁盔", "步练师"));
        Prefab(PathAllStatic.tanChuPath + "DL7Rh", () => SevenDays("DL7Rh", "凝血丹X3", "经验丸X3", "2000金币", "40元宝", "凝血丹X3", "经验丸X3", "100元宝"));
        // Pack sets the name, key, price and empty id lists first and then runs this lambda, so
        // the lambda's values win. wsyhdlb1 also sets type and liBaoBiao, which czlb leaves at
        // their defaults.
        Prefab(PathAllStatic.tanChuPath + "wsyhdlb1", () => Pack("wsyhdlb1", "首充礼包", "PD123G2016120501", 9.9f, l =>
        {
            l.type = 1;
            l.liBaoBiao = "wsyhdlb1";
            l.zbIds = new[] { 110013 };
            l.yuanBao = 100;
            l.clotPillCount = 5;
            l.jingYanDan = 5;
        }));
        Prefab(PathAllStatic.tanChuPath + "czlb", () => Pack("czlb", "超值礼包", "PD123G2016120502", 30, l =>
        {
            l.zbIds = new[] { 130014 };
            l.glod = 20000;
            l.circulationPillCount = 5;
            l.greatReturnPillCount = 3;
        }));

        Prefab(PathAllStatic.attackBiaoZhi, () => { GameObject m = Obj("attack0"); Add<SpriteRenderer>(m); return m; });
        // Fog: its clip stops at once (speed 0) until MapScene sets the speed to 1, then removes it.
        Prefab("BiaoZhi/miwu", () =>
        {
            GameObject fog = Obj("miwu");
            Add<MapSecretObject>(fog);
            Clip(fog, "", 0, "stop", 0.3, "yiChu");
            return fog;
        });
        Prefab("Scenes/sucai/chuansong0100", () => Obj("chuansong0100"));
        Prefab("Scenes/sucai/chuansong0101", () => Obj("chuansong0101"));
        Prefab(PathAllStatic.attackEffect + "dianjiangguang", () => Obj("dianjiangguang"));

        // Map art, units, chests and effects named by the tables.
        foreach (JsonData row in Table("Scene")) Blank(PathAllStatic.scenes + row["path"]);
        foreach (JsonData row in Table("Skill")) Blank(PathAllStatic.attackEffect + row["teXiao"]);
        foreach (JsonData row in Table("Hero")) Unit(row["tieTu"].ToString());
        foreach (JsonData row in Table("DiRen")) Unit(row["tieTu"].ToString());
        foreach (JsonData row in Table("Drop")) Chest(row["tieTu"].ToString());
    }

    static JsonData Table(string name)
    {
        // The path is built under the program's base directory, not Unity's Resources; for
        // example, Scene reads Resources/<configure>Scene.json. A missing table file makes
        // File.ReadAllText throw, which ends Register there.
        return JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", PathAllStatic.configure + name + ".json")));
    }

    static void Blank(string path)
    {
        // The prefab is named after the last segment of its path, so "a/b/c" gives "c".
        Prefab(path, () => Obj(Path.GetFileName(path)));
    }

    static GameObject SevenDays(string name, params string[] rewards)
    {
        GameObject days = Obj(name);
        Label("七日登录奖励", days);
        string[] labels = new string[7];
        // SevenDays needs at least seven rewards. i runs from 0 to 6, while the day shown runs
        // from 1 to 7.
        for (int i = 0; i < 7; i++) labels[i] = "第" + (i + 1) + "天 " + rewards[i];
        BtnChangeTool tool = Buttons(days, labels);
        // BtnAllJiHe gets the Button of each of the tool's buttons, in the tool's order.
        Add<BtnAllJiHe>(days).btns = Array.ConvertAll(tool.btns, b => b.GetComponent<Button>());
        return days;
    }

    static GameObject Pack(string name, string title, string key, float price, Action<LiBaoInfo> contents)
    {
        LiBaoInfo pack = Make<LiBaoInfo>(name);
        pack.liBaoName = title;
        pack.key = key;
        pack.packPrice = price;
        // The defaults come before contents, so a pack that names no heroes or equipment ends up
        // with an empty array, not null.
        pack.zbIds = new int[0];
        pack.heros = new int[0];
        contents(pack);
        pack.touXiangs = Many<TouXiang>("touXiang", pack, 6);
        Buttons(pack.gameObject, "购买", "取消");
        return pack.gameObject;
    }

    /// <summary>Builds a prefab held by a script rather than loaded by path.</summary>
    internal static GameObject Page(Func<GameObject> make)
    {
        // asset is saved and restored, so nested calls keep working. Equipment calls EquipmentCell
        // while already inside Page; the inner call finds asset true and leaves it true for the
        // rest of the equipment page.
        bool was = asset;
        asset = true;
        try { return make(); }
        finally { asset = was; }
    }

    /// <summary>The equipment list cell that the equipment and blacksmith pages share.</summary>
    internal static GameObject EquipmentCell()
    {
        return Page(() =>
        {
            EquipmentListItem cell = Make<EquipmentListItem>("EquipmentListItem");
            cell.kuang.SetActive(false);
            return cell.gameObject;
        });
    }

    static Text[] Texts(Component parent, int count)
    {
        var texts = new Text[count];
        // The Texts are named shuXing0 up to shuXing(count-1), and a count of 0 gives an empty
        // array.
        for (int i = 0; i < count; i++) texts[i] = Add<Text>(Obj("shuXing" + i, parent));
        return texts;
    }
}
