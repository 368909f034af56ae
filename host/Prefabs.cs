// The start's prefabs: one for every path the code loads as a GameObject, and the page and row
// prefabs that the scenes' scripts hold. Art is left blank; labels stand for what the art says.
using System;
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static class Prefabs
{
    internal static void Register()
    {
        Prefab("UI/effect/TanKuang", () =>
        {
            TanKuangTool popup = Make<TanKuangTool>("TanKuang");
            Clip(popup.gameObject, "", 1.5, "animOver");
            return popup.gameObject;
        });
        Prefab("UI/effect/KuaiSuBuy", () =>
        {
            KuaiSuBuy buy = Make<KuaiSuBuy>("KuaiSuBuy");
            Buttons(buy.gameObject, "购买", "取消");
            Label("元宝不足，是否花费30元购买450元宝？", buy.yuanBaoPage);
            Label("金币不足，是否花费450元宝兑换65000金币？", buy.glodPage);
            return buy.gameObject;
        });
        Prefab("UI/effect/erCiQueRen", () =>
        {
            ErCiQueRenKuang box = Make<ErCiQueRenKuang>("erCiQueRen");
            Buttons(box.gameObject, "确认", "取消");
            return box.gameObject;
        });
        Prefab("UI/effect/DL7R1", () => SevenDays("DL7R1", "七星刀", "280元宝", "大还丹X5", "连环甲", "经验丸X10", "玄铁盔", "步练师"));
        Prefab("UI/effect/DL7Rh", () => SevenDays("DL7Rh", "凝血丹X3", "经验丸X3", "2000金币", "40元宝", "凝血丹X3", "经验丸X3", "100元宝"));
        Prefab("UI/effect/wsyhdlb1", () => Pack("wsyhdlb1", "首充礼包", "PD123G2016120501", 9.9f, l =>
        {
            l.type = 1;
            l.liBaoBiao = "wsyhdlb1";
            l.zbIds = new[] { 110013 };
            l.yuanBao = 100;
            l.clotPillCount = 5;
            l.jingYanDan = 5;
        }));
        Prefab("UI/effect/czlb", () => Pack("czlb", "超值礼包", "PD123G2016120502", 30, l =>
        {
            l.zbIds = new[] { 130014 };
            l.glod = 20000;
            l.circulationPillCount = 5;
            l.greatReturnPillCount = 3;
        }));

        Prefab("BiaoZhi/attack/attack0", () => { GameObject m = Obj("attack0"); Add<SpriteRenderer>(m); return m; });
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
        return JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", PathAllStatic.configure + name + ".json")));
    }

    static void Blank(string path)
    {
        Prefab(path, () => Obj(Path.GetFileName(path)));
    }

    /// <summary>A fighter: its "attack" and "skill" clips hit (Attack), then end (AttackAnimOver).</summary>
    static void Unit(string name)
    {
        Prefab(PathAllStatic.hero + name, () =>
        {
            HeroAttackInfo unit = Make<HeroAttackInfo>(name);
            unit.qian.transform.localPosition = new Vector3(1.5f, 0, 0);
            Clip(unit.gameObject, "attack", 0.2, "Attack", 0.4, "AttackAnimOver");
            Clip(unit.gameObject, "skill", 0.3, "Attack", 0.6, "AttackAnimOver");
            return unit.gameObject;
        });
    }

    /// <summary>A chest: its "dead" clip opens it (over).</summary>
    static void Chest(string name)
    {
        Prefab(PathAllStatic.hero + name, () =>
        {
            BaoXiangInfo chest = Make<BaoXiangInfo>(name);
            chest.effect.SetActive(false);
            Clip(chest.gameObject, "dead", 0.5, "over");
            return chest.gameObject;
        });
    }

    static GameObject SevenDays(string name, params string[] rewards)
    {
        GameObject days = Obj(name);
        Label("七日登录奖励", days);
        string[] labels = new string[7];
        for (int i = 0; i < 7; i++) labels[i] = "第" + (i + 1) + "天 " + rewards[i];
        BtnChangeTool tool = Buttons(days, labels);
        Add<BtnAllJiHe>(days).btns = Array.ConvertAll(tool.buttons, b => b.GetComponent<Button>());
        return days;
    }

    static GameObject Pack(string name, string title, string key, float price, Action<LiBaoInfo> contents)
    {
        LiBaoInfo pack = Make<LiBaoInfo>(name);
        pack.liBaoName = title;
        pack.key = key;
        pack.packPrice = price;
        pack.zbIds = new int[0];
        pack.heros = new int[0];
        contents(pack);
        pack.touXiangs = Many<TouXiang>("touXiang", pack, 6);
        Buttons(pack.gameObject, "购买", "取消");
        return pack.gameObject;
    }

    internal static GameObject FloatingText()
    {
        return Page(() =>
        {
            PiaoZiTool text = Make<PiaoZiTool>("piaoZi");
            Clip(text.gameObject, "", 1, "removeThis");
            return text.gameObject;
        });
    }

    /// <summary>The win and lose page of the battle and the chest.</summary>
    internal static void ResultPage(GameObject go)
    {
        WinPage page = Add<WinPage>(go);
        Fill(page);
        page.heroInfo = Many<HeroKuangForOverGame>("hero", page, 5);
        page.itemInfo = Many<HeroKuangForOverGame>("item", page, 5);
        Buttons(page.lostBtns, "重新挑战", "撤退");
        Label("战斗胜利！", page.winBtn);
        Label("战斗失败", page.Lose);
        Label("升级了！", page.shengJi);
        page.shengJi.SetActive(false);
    }

    /// <summary>Builds a prefab held by a script rather than loaded by path.</summary>
    internal static GameObject Page(Func<GameObject> make)
    {
        bool was = asset;
        asset = true;
        try { return make(); }
        finally { asset = was; }
    }

    // ---- the city's pages, one per CreateObjPage entry ----

    internal static GameObject ChengZhai()
    {
        ChengZhaiPage page = Make<ChengZhaiPage>("ChengZhaiPage");
        page.btns = new GameObject[10];
        string[] names = { "恢复", "武将", "阵容", "抽奖", "装备", "商城", "铁匠", "当铺", "优惠", "送元宝" };
        for (int i = 0; i < 10; i++)
        {
            page.btns[i] = Obj(names[i], page);
            Add<Button>(page.btns[i]);
            page.btns[i].transform.localPosition = new Vector3(i % 5 * 100, -(i / 5) * 100, 0);
        }
        // The alert marks of GameInfo.isTanHaos: recovery, equipment, lottery, blacksmith, discount.
        page.tanHaos = new GameObject[5];
        int[] marked = { 0, 4, 3, 6, 8 };
        for (int i = 0; i < 5; i++) Label(names[marked[i]] + "!", (page.tanHaos[i] = Obj("tanHao", page.btns[marked[i]])).transform);
        Label("▶ 返回", page.kuang);
        return page.gameObject;
    }

    internal static GameObject Recover()
    {
        HuiFuPage page = Make<HuiFuPage>("HuiFuPage");
        page.heros.hero = Page(() => Make<HuiFuHero>("HuiFuHero").gameObject);
        Label("阵亡", page.heros.hero.GetComponent<HuiFuHero>().fuHuo);
        Label("▶ 返回", page.retKuang);
        Buttons(page.fuHuoPage, "复活", "取消");
        Label("是否花费50元宝复活该武将？", page.fuHuoPage);
        Buttons(page.buyYao.gameObject, "购买", "取消");
        page.fuHuoPage.SetActive(false);
        page.buyYao.gameObject.SetActive(false);
        page.retKuang.SetActive(false);
        return page.gameObject;
    }

    internal static GameObject Heroes()
    {
        HeroPage page = Make<HeroPage>("HeroPage");
        page.zhens = new GameObject[5];
        for (int i = 0; i < 5; i++) Label("出战中", (page.zhens[i] = Obj("zhen" + i, page)).transform);
        page.btns = Objs(page, "全部使用", "使用", "返回");
        foreach (GameObject b in page.btns) Add<Button>(b);
        page.rwxs.touXiang = Many<TouXiang>("touXiang", page.rwxs, 4);
        return page.gameObject;
    }

    internal static GameObject Formation()
    {
        ZhenRongPage page = Make<ZhenRongPage>("ZhenRongPage");
        page.names = new Text[5];
        for (int i = 0; i < 5; i++) page.names[i] = Add<Text>(Obj("name" + i, page));
        page.touXiangs = Many<TouXiang>("touXiang", page, 5);
        Buttons(page.touBtns, "位置1", "位置2", "位置3", "位置4", "位置5");
        Buttons(page.KuaiJieBtns, "一键上阵", "返回");
        page.diBan.HeroView = Page(() =>
        {
            ZhenRongHero card = Make<ZhenRongHero>("ZhenRongHero");
            card.lvJianTou = Objs(card, "等级↑", "等级↓");
            card.PZJianTou = Objs(card, "品质↑", "品质↓");
            Label("已出战", card.zhen);
            return card.gameObject;
        });
        Label("没有可换的武将", page.diBan.wuZi);
        return page.gameObject;
    }

    internal static GameObject Lottery()
    {
        ChouJiangPage page = Add<ChouJiangPage>(Obj("ChouJiangPage"));
        page.MenuView = Make<ChouJiangSCB>("MenuView", page);
        page.DrawPanelView = Make<ChouJiangCDJJM>("DrawPanelView", page, false);
        page.scbObj = page.MenuView.gameObject;
        page.DrawPanelObject = page.DrawPanelView.gameObject;
        Buttons(page.MenuView.MenuButtonBar, "金币抽奖", "元宝抽奖", "十连抽");
        Label("▶ 返回", page.MenuView.kuang);
        page.MenuView.kuang.SetActive(false);
        ChouJiangCDJJM draw = page.DrawPanelView;
        draw.ItemPrefab = Page(() => Make<ChouJiangDJTY>("ChouJiangDJTY").gameObject);
        Buttons(draw.ButtonBar, "再抽一次", "返回");
        draw.czHero.SetActive(false);
        draw.RareHeroBadge.SetActive(false);
        return page.gameObject;
    }

    static GameObject EquipmentCell()
    {
        return Page(() =>
        {
            EquipmentListItem cell = Make<EquipmentListItem>("EquipmentListItem");
            cell.kuang.SetActive(false);
            return cell.gameObject;
        });
    }

    internal static GameObject Equipment()
    {
        ZhuangBeiPage page = Make<ZhuangBeiPage>("ZhuangBeiPage");
        page.rwdb.heroTou = Page(() => Make<ZhuangBeiTouXiang>("ZhuangBeiTouXiang").gameObject);
        page.rwxs.touXiang = Many<TouXiang>("touXiang", page.rwxs, 4);
        Buttons(page.btns, "一键穿戴", "一键卸下", "返回");
        page.zbxs.TJZB = EquipmentCell();
        ZhuangBeiShuXingKuang stats = page.zbxs.zbsxk;
        stats.shuXing = new Text[5];
        stats.xias = new GameObject[5];
        stats.shangs = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            stats.shuXing[i] = Add<Text>(Obj("shuXing" + i, stats));
            Label("↓", (stats.xias[i] = Obj("xia" + i, stats)).transform);
            Label("↑", (stats.shangs[i] = Obj("shang" + i, stats)).transform);
        }
        Label("没有可穿戴的装备", page.zbxs.wuzi);
        return page.gameObject;
    }

    internal static GameObject Shop()
    {
        ShopPage page = Add<ShopPage>(Obj("ShopPage"));
        page.sceneTS = Obj("sceneTS", page, false);
        page.tsz = Add<Text>(Obj("tsz", page.sceneTS.transform));
        Fill(page);
        string[] goods = { "30元购买450元宝", "5元购买60元宝", "300元购买4500元宝", "450元宝兑换65000金币", "95元宝兑换12000金币", "20元宝兑换2200金币" };
        page.images = Objs(page.itemsView.transform, goods);
        for (int i = 0; i < goods.Length; i++) Label("▶ " + goods[i], page.images[i].transform);
        Label("▶ 返回", page.retKuang);
        Buttons(page.ksgmTS, "5元购买60元宝", "30元购买450元宝");
        Label("元宝不足，是否充值？", page.ksgmTS);
        page.ksgmTS.SetActive(false);
        return page.gameObject;
    }

    internal static GameObject Blacksmith()
    {
        TieJiangPage page = Make<TieJiangPage>("TieJiangPage");
        page.zbxq.shuXing = Texts(page.zbxq, 5);
        page.zbl.itemPrefab = EquipmentCell();
        Label("没有装备", page.zbl.emptyHint);
        Buttons(page.btns, "一键强化", "返回");
        Add<TieJiangTip4>(page.tip4);
        Fill(page.tip4.GetComponent<TieJiangTip4>());
        Label("强化完成", page.tip4);
        page.tip4.SetActive(false);

        TieJiangQHT table = Add<TieJiangQHT>(page.tieJiangTai);
        Fill(table);
        table.left.shuXing00s = Texts(table.left, 5);
        table.left.shuXing01s = Texts(table.left, 5);
        Label("已强化到最高等级", table.left.maxZi);
        Add<TieJiangQHTRZi>(table.right.zi);
        Clip(table.right.zi, "", 0.5, "viewOver");
        Label("强化成功", table.right.zi);
        table.right.zi.SetActive(false);
        table.right.guang.SetActive(false);
        Buttons(table.btns, "强化", "一键强化", "取消");
        Buttons(table.tips1, "购买金币", "取消");
        Label("金币不足，是否购买金币？", table.tips1);
        Add<TieJiangTips2>(table.tips2);
        Fill(table.tips2.GetComponent<TieJiangTips2>());
        Buttons(table.tips2, "购买金币", "确定");
        Add<TieJiangTips3>(table.tips3);
        Fill(table.tips3.GetComponent<TieJiangTips3>());
        foreach (GameObject hidden in new[] { table.tips1, table.tips2, table.tips3, page.tieJiangTai }) hidden.SetActive(false);
        return page.gameObject;
    }

    internal static GameObject Pawnshop()
    {
        DangPuPage page = Make<DangPuPage>("DangPuPage");
        page.DetailPanel.shuXing = Texts(page.DetailPanel, 5);
        page.ListPanel.ItemPrefab = Page(() =>
        {
            EquipmentSlot slot = Make<EquipmentSlot>("EquipmentSlot");
            slot.kuang.SetActive(false);
            Label("已选", slot.SelectedMark);
            slot.SelectedMark.SetActive(false);
            return slot.gameObject;
        });
        Label("没有可出售的装备", page.ListPanel.EmptyHint);
        page.Buttons = Objs(page, "一键出售", "返回");
        foreach (GameObject b in page.Buttons) Add<Button>(b);
        Add<Button>(page.OneClickButton);
        Label("确认出售", page.OneClickButton);

        DangPuECQR confirm = Add<DangPuECQR>(page.ConfirmPanel);
        Fill(confirm);
        Buttons(confirm.Selector, "确认", "取消");
        Fill(Add<DangPuCSCG>(page.getGlodYiJian));

        ChuShouXuanZe qualities = Add<ChuShouXuanZe>(page.chuShouXuanZe);
        Fill(qualities);
        qualities.Buttons = Objs(qualities, "白色", "绿色", "蓝色", "紫色", "橙色");
        qualities.duis = new GameObject[5];
        for (int i = 0; i < 5; i++) Label("✓", (qualities.duis[i] = Obj("dui", qualities.Buttons[i].transform)).transform);
        Label("▶ 确定", qualities.guang);
        Label("选择要出售的品质", qualities);
        foreach (GameObject hidden in new[] { page.ConfirmPanel, page.OneClickButton, page.getGlodYiJian, page.chuShouXuanZe }) hidden.SetActive(false);
        return page.gameObject;
    }

    internal static GameObject Discount()
    {
        YouHuiPage page = Make<YouHuiPage>("YouHuiPage");
        Buttons(page.btns, "超值礼包", "元宝赠礼", "月卡");
        Label("▶ 返回", page.kuang);
        page.kuang.SetActive(false);
        page.yhcz.typeZBs = Many<YouHuiChaoZhiZB>("typeZB", page.yhcz, 4);
        for (int i = 0; i < 4; i++) page.yhcz.typeZBs[i].zbPics = Many<TouXiang>("zbPic", page.yhcz.typeZBs[i], 3);
        Label("已开通月卡", page.yhyk.hasYueKa);
        return page.gameObject;
    }

    internal static GameObject FreeYuanBao()
    {
        SongYuanBaoPage page = Make<SongYuanBaoPage>("SongYuanBaoPage");
        Buttons(page.btns, "视频广告", "插屏广告");
        Label("▶ 返回", page.retKuang);
        return page.gameObject;
    }

    static Text[] Texts(Component parent, int count)
    {
        var texts = new Text[count];
        for (int i = 0; i < count; i++) texts[i] = Add<Text>(Obj("shuXing" + i, parent));
        return texts;
    }
}
