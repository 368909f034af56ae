// The start's city pages for the shop, blacksmith, pawnshop, discount and free yuanbao entries.
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Prefabs
{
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
}
