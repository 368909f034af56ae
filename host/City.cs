// The start's city scene (UIScene) and the pages its CreateObjPage opens: the city page,
// recovery, heroes, formation, lottery and equipment.
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
    static void City()
    {
        Add<AudioSource>(Obj("UIMusicOK"));
        Obj("UICamera");
        // Every page below is built inside Prefabs.Page, which sets asset for the whole build and
        // puts back its earlier value afterwards, even when the build throws. The built pages are
        // kept on the CreateObjPage fields.
        CreateObjPage city = Add<CreateObjPage>(Obj("CreateObj"));
        // The page fields are assigned in the same order as the ten button names in
        // Prefabs.ChengZhai, so index i there lines up with the i-th assignment here, from
        // chengZhai's Recover button (恢复) down to songQian (送元宝).
        city.chengZhai = Prefabs.Page(Prefabs.ChengZhai);
        city.RecoverPrefab = Prefabs.Page(Prefabs.Recover);
        city.heroPage = Prefabs.Page(Prefabs.Heroes);
        city.zhenRong = Prefabs.Page(Prefabs.Formation);
        city.chouJiang = Prefabs.Page(Prefabs.Lottery);
        city.zhuangBei = Prefabs.Page(Prefabs.Equipment);
        city.shopPage = Prefabs.Page(Prefabs.Shop);
        city.tiejiang = Prefabs.Page(Prefabs.Blacksmith);
        city.dangPu = Prefabs.Page(Prefabs.Pawnshop);
        city.DiscountPrefab = Prefabs.Page(Prefabs.Discount);
        city.songQian = Prefabs.Page(Prefabs.FreeYuanBao);
        // The UIScene is handed the CreateObjPage through its createObj field as the scene is set
        // up.
        UIScene ui = Scene<UIScene>("UIScene", u => u.createObj = city);
        // city.dark is first read after this Fill call, by the three lines that follow, so they
        // have to stay below it.
        Fill(city);
        DarkHuanChong dark = Add<DarkHuanChong>(city.dark);
        dark.win = ui;
        // The arguments have the same shape as the fog clip in Prefabs.Register, a time followed
        // by a message name: animStart at 0 and animOver at 0.5.
        Clip(city.dark, "", 0, "animStart", 0.5, "animOver");
        city.dark.SetActive(false);
    }
}

static partial class Prefabs
{
    internal static GameObject ChengZhai()
    {
        ChengZhaiPage page = Make<ChengZhaiPage>("ChengZhaiPage");
        page.btns = new GameObject[10];
        // The order matches the page fields set in Scenes.City, from RecoverPrefab to songQian,
        // and the marked indexes below count into this array.
        string[] names = { "恢复", "武将", "阵容", "抽奖", "装备", "商城", "铁匠", "当铺", "优惠", "送元宝" };
        for (int i = 0; i < 10; i++)
        {
            page.btns[i] = Obj(names[i], page);
            Add<Button>(page.btns[i]);
            // The ten buttons go five to a row, 100 apart. For i = 7 this gives x = 200 (7 % 5 =
            // 2) and y = -100 (7 / 5 = 1).
            page.btns[i].transform.localPosition = new Vector3(i % 5 * 100, -(i / 5) * 100, 0);
        }
        // The alert marks of GameInfo.isTanHaos: recovery, equipment, lottery, blacksmith, discount.
        page.tanHaos = new GameObject[5];
        int[] marked = { 0, 4, 3, 6, 8 };
        // marked holds button indexes, so mark i sits under btns[marked[i]] and carries that
        // button's name plus "!". For example, mark 2 goes under btns[3] as "抽奖!".
        for (int i = 0; i < 5; i++) Label(names[marked[i]] + "!", (page.tanHaos[i] = Obj("tanHao", page.btns[marked[i]], false)).transform);
        Label("▶ 返回", page.kuang);
        page.kuang.SetActive(false);
        return page.gameObject;
    }

    internal static GameObject Recover()
    {
        HuiFuPage page = Make<HuiFuPage>("HuiFuPage");
        // The hero row is its own prefab built inside Page, which is why the next two lines read
        // the HuiFuHero component back from it.
        page.heros.hero = Page(() => Make<HuiFuHero>("HuiFuHero").gameObject);
        Label("阵亡", page.heros.hero.GetComponent<HuiFuHero>().fuHuo);
        page.heros.hero.GetComponent<HuiFuHero>().kuang.SetActive(false);
        Label("▶ 返回", page.retKuang);
        Buttons(page.fuHuoPage, "复活", "取消");
        Label("是否花费50元宝复活该武将？", page.fuHuoPage);
        Buttons(page.buyYao.gameObject, "购买", "取消");
        // The revive prompt, the buy panel and the return frame all start hidden.
        page.fuHuoPage.SetActive(false);
        page.buyYao.gameObject.SetActive(false);
        page.retKuang.SetActive(false);
        return page.gameObject;
    }

    internal static GameObject Heroes()
    {
        HeroPage page = Make<HeroPage>("HeroPage");
        page.zhens = new GameObject[5];
        // There is one "出战中" mark per slot, five in all, the same count as the names, portraits
        // and position buttons of the formation page.
        for (int i = 0; i < 5; i++) Label("出战中", (page.zhens[i] = Obj("zhen" + i, page, false)).transform);
        page.btns = Objs(page, "全部使用", "使用", "返回");
        // The three buttons keep the order given: 全部使用, 使用, 返回.
        foreach (GameObject b in page.btns) Add<Button>(b);
        page.yaoNum.transform.localPosition = new Vector3(0, -50, 0);
        page.rwxs.touXiang = Many<TouXiang>("touXiang", page.rwxs, 4);
        return page.gameObject;
    }

    internal static GameObject Formation()
    {
        ZhenRongPage page = Make<ZhenRongPage>("ZhenRongPage");
        page.names = new Text[5];
        // Slot i of the five gets names[i], touXiangs[i] and the button labelled 位置(i+1). For
        // example, slot 0 gets names[0] and 位置1.
        for (int i = 0; i < 5; i++) page.names[i] = Add<Text>(Obj("name" + i, page));
        page.touXiangs = Many<TouXiang>("touXiang", page, 5);
        Buttons(page.touBtns, "位置1", "位置2", "位置3", "位置4", "位置5");
        Buttons(page.KuaiJieBtns, "一键上阵", "返回");
        Label("选择阵位", page.huangKuang);
        // The card frame moves with the scrolling row; each card shows its hero's name.
        page.diBan.kuang.transform.parent = page.diBan.heroAllView;
        // The card is built inside Page like the other row prefabs. Its name Text is set before
        // Fill(card) runs.
        page.diBan.HeroView = Page(() =>
        {
            ZhenRongHero card = Add<ZhenRongHero>(Obj("ZhenRongHero"));
            card.name = Add<Text>(card.gameObject);
            Fill(card);
            // Each arrow pair is kept in the order up, then down.
            card.lvJianTou = Objs(card, "等级↑", "等级↓");
            card.PZJianTou = Objs(card, "品质↑", "品质↓");
            Label("已出战", card.zhen);
            return card.gameObject;
        });
        Label("没有可换的武将", page.diBan.wuZi);
        page.diBan.wuZi.SetActive(false);
        return page.gameObject;
    }

    internal static GameObject Lottery()
    {
        // Unlike the other pages, this component goes on a bare Obj. Its two views are children
        // made with Make, and only the draw panel is passed false.
        ChouJiangPage page = Add<ChouJiangPage>(Obj("ChouJiangPage"));
        page.MenuView = Make<ChouJiangSCB>("MenuView", page);
        page.DrawPanelView = Make<ChouJiangCDJJM>("DrawPanelView", page, false);
        // scbObj and DrawPanelObject point at the GameObjects of the same two views; they are not
        // separate objects.
        page.scbObj = page.MenuView.gameObject;
        page.DrawPanelObject = page.DrawPanelView.gameObject;
        Buttons(page.MenuView.MenuButtonBar, "金币抽奖", "元宝抽奖", "十连抽");
        Label("▶ 返回", page.MenuView.kuang);
        // Renaming the two price objects tells the gold price from the yuanbao price.
        page.MenuView.glod.gameObject.name = "金币抽奖价格";
        page.MenuView.yuanBao.gameObject.name = "元宝抽奖价格";
        page.MenuView.kuang.SetActive(false);
        ChouJiangCDJJM draw = page.DrawPanelView;
        draw.ItemPrefab = Page(() => Make<ChouJiangDJTY>("ChouJiangDJTY").gameObject);
        Buttons(draw.ButtonBar, "再抽一次", "返回");
        draw.czHero.SetActive(false);
        draw.RareHeroBadge.SetActive(false);
        return page.gameObject;
    }

    internal static GameObject Equipment()
    {
        ZhuangBeiPage page = Make<ZhuangBeiPage>("ZhuangBeiPage");
        // The hero frame moves with the scrolling row; each portrait shows its hero's name.
        page.rwdb.kuang.transform.parent = page.rwdb.heroAllView;
        // This is built inside Page like the formation cards, with NameText set before Fill(tou).
        page.rwdb.heroTou = Page(() =>
        {
            ZhuangBeiTouXiang tou = Add<ZhuangBeiTouXiang>(Obj("ZhuangBeiTouXiang"));
            tou.NameText = Add<Text>(tou.gameObject);
            Fill(tou);
            return tou.gameObject;
        });
        Label("选择武将", page.huang);
        page.rwxs.touXiang = Many<TouXiang>("touXiang", page.rwxs, 4);
        Buttons(page.btns, "一键穿戴", "一键卸下", "返回");
        // Each call to EquipmentCell builds a new cell, and the blacksmith page makes its own
        // through the same factory.
        page.zbxs.TJZB = EquipmentCell();
        ZhuangBeiShuXingKuang stats = page.zbxs.zbsxk;
        stats.shuXing = new Text[5];
        stats.xias = new GameObject[5];
        stats.shangs = new GameObject[5];
        // Row i of the stats frame has shuXing[i] for its text and xias[i] and shangs[i] for its
        // down and up arrows, five rows in all.
        for (int i = 0; i < 5; i++)
        {
            stats.shuXing[i] = Add<Text>(Obj("shuXing" + i, stats));
            Label("↓", (stats.xias[i] = Obj("xia" + i, stats, false)).transform);
            Label("↑", (stats.shangs[i] = Obj("shang" + i, stats, false)).transform);
        }
        Label("没有可穿戴的装备", page.zbxs.wuzi);
        page.zbxs.wuzi.SetActive(false);
        return page.gameObject;
    }
}
