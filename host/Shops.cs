// The start's city pages for the shop, blacksmith, pawnshop, discount and free yuanbao entries.
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Prefabs
{
    /// <summary>The shop: six goods on a strip (images are their highlights), the return row, the top-up prompt and the notice.</summary>
    internal static GameObject Shop()
    {
        // The scene text object and its Text are set before Fill, which skips fields that already
        // hold a value, so Fill makes no second pair; sceneTS starts inactive.
        ShopPage page = Add<ShopPage>(Obj("ShopPage"));
        page.sceneTS = Obj("sceneTS", page, false);
        page.tsz = Add<Text>(Obj("tsz", page.sceneTS.transform));
        Fill(page);
        string[] goods = { "30元购买450元宝", "5元购买60元宝", "300元购买4500元宝", "450元宝兑换65000金币", "95元宝兑换12000金币", "20元宝兑换2200金币" };
        // Objs names each highlight after its good and spaces them 100 apart on x, so the
        // highlight for index 2 sits at x 200.
        page.images = Objs(page.itemsView.transform, goods);
        for (int i = 0; i < goods.Length; i++)
        {
            Label(goods[i], Obj("card", page.itemsView).transform);
            // The highlight carries the same text behind a marker, so the player sees which good
            // is selected.
            Label("▶ " + goods[i], page.images[i].transform);
        }
        Label("◀", page.left);
        Label("▷", page.right);
        Label("▶ 返回", page.retKuang);
        // This overload adds a BtnChangeTool to the prompt if it has none, then gives it two
        // buttons and a frame.
        Buttons(page.ksgmTS, "5元购买60元宝", "30元购买450元宝");
        Label("元宝不足，是否充值？", page.ksgmTS);
        page.ksgmTS.SetActive(false);
        return page.gameObject;
    }

    /// <summary>The blacksmith: the detail view, the equipment grid, the bulk row with its result (tip4) and the upgrade table.</summary>
    internal static GameObject Blacksmith()
    {
        TieJiangPage page = Make<TieJiangPage>("TieJiangPage");
        // Fill leaves arrays to the caller, so the detail view's five attribute texts are made
        // here.
        page.zbxq.shuXing = Texts(page.zbxq, 5);
        // itemPrefab is a name Fill leaves out, so the grid's cell prefab is set here.
        page.zbl.itemPrefab = EquipmentCell();
        Scroll(page.zbl.emptyHint, "没有装备", page.zbl.shang, page.zbl.scrollDownButton);
        Buttons(page.btns, "一键强化", "返回");
        Fill(Add<TieJiangTip4>(page.tip4));
        Label("一键强化完成，按OK键关闭", page.tip4);
        page.tip4.SetActive(false);

        TieJiangQHT table = Add<TieJiangQHT>(page.tieJiangTai);
        // Set before Fill: a fresh Fill would otherwise give the table a new page of its own
        // instead of this one.
        table.page = page;
        Fill(table);
        // Texts named 当前0 to 当前4 print as "当前0: …", so their names caption the current values and
        // 强化后 the upgraded ones.
        table.left.shuXing00s = Texts(table.left.Name00, 5, "当前");
        table.left.shuXing01s = Texts(table.left.Name01, 5, "强化后");
        Label("已强化到最高等级", table.left.maxZi);
        Add<TieJiangQHTRZi>(table.right.zi);
        // The empty trigger plays the clip when the text is shown, sending viewOver after 0.5
        // seconds.
        Clip(table.right.zi, "", 0.5, "viewOver");
        Label("强化成功", table.right.zi);
        table.right.zi.SetActive(false);
        table.right.guang.SetActive(false);
        Buttons(table.btns, "强化", "一键强化", "取消");
        Buttons(table.tips1, "购买金币", "取消");
        Label("金币不足，是否购买金币？", table.tips1);
        Fill(Add<TieJiangTips2>(table.tips2));
        Buttons(table.tips2, "购买金币", "确定");
        Label("金币不足，已强化到可强化的等级", table.tips2);
        Fill(Add<TieJiangTips3>(table.tips3));
        Label("已强化到最高等级，按OK键关闭", table.tips3);
        // Each tip and the table stay hidden until the blacksmith's code opens them.
        foreach (GameObject hidden in new[] { table.tips1, table.tips2, table.tips3, page.tieJiangTai }) hidden.SetActive(false);
        return page.gameObject;
    }

    /// <summary>The pawnshop: the detail panel, the unworn equipment grid, the sell row, the confirm box, the quality choice and the bulk result.</summary>
    internal static GameObject Pawnshop()
    {
        DangPuPage page = Add<DangPuPage>(Obj("DangPuPage"));
        // Shown over the sell button while a bulk sale is chosen.
        page.OneClickButton = Obj("确认出售", page, false);
        Add<Button>(page.OneClickButton);
        Label("确认出售", page.OneClickButton);
        // Placed under the bulk-sale button before Fill, so the gold text shows and hides with
        // that button.
        page.glodText = Add<Text>(Obj("glodText", page.OneClickButton));
        Fill(page);
        // These buttons sit in a plain array with Button components, not a BtnChangeTool row.
        page.Buttons = Objs(page, "一键出售", "返回");
        foreach (GameObject b in page.Buttons) Add<Button>(b);
        page.kuang.SetActive(false);
        page.DetailPanel.shuXing = Texts(page.DetailPanel, 5);
        // ItemPrefab is a name Fill leaves out, so the slot prefab is built here; each slot starts
        // with its frame and "已选" mark hidden.
        page.ListPanel.ItemPrefab = Page(() =>
        {
            EquipmentSlot slot = Make<EquipmentSlot>("EquipmentSlot");
            slot.kuang.SetActive(false);
            Label("已选", slot.SelectedMark);
            slot.SelectedMark.SetActive(false);
            return slot.gameObject;
        });
        Scroll(page.ListPanel.EmptyHint, "没有可出售的装备", page.ListPanel.shang, page.ListPanel.DownButton);

        DangPuECQR confirm = Add<DangPuECQR>(page.ConfirmPanel);
        Fill(confirm);
        Buttons(confirm.Selector, "确认", "取消");
        DangPuCSCG sold = Add<DangPuCSCG>(page.getGlodYiJian);
        Fill(sold);
        Label("出售成功，按OK键关闭", sold);

        ChuShouXuanZe qualities = Add<ChuShouXuanZe>(page.chuShouXuanZe);
        // Set before Fill for the same reason as the blacksmith's table: it must point at this
        // page.
        qualities.page = page;
        Fill(qualities);
        string[] names = { "白色", "绿色", "蓝色", "紫色", "橙色" };
        qualities.Buttons = Objs(qualities, names);
        // Fill leaves arrays alone, so the five check marks are made in the loop below.
        qualities.duis = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Two rows: up from the lower row's 3 and 4 goes to 1 and 2.
            if (i > 2) qualities.Buttons[i].transform.localPosition = new Vector3((i - 2) * 100, -100, 0);
            Add<Button>(qualities.Buttons[i]);
            // The check mark is stored in duis and labelled in one step.
            Label("✓" + names[i], (qualities.duis[i] = Obj("dui", qualities.Buttons[i])).transform);
        }
        Label("▶ 确定", qualities.guang);
        Label("选择要出售的品质", qualities);
        foreach (GameObject hidden in new[] { page.ConfirmPanel, page.getGlodYiJian, page.chuShouXuanZe }) hidden.SetActive(false);
        return page.gameObject;
    }

    /// <summary>The discounts: the pack, points and monthly card entries, the return row.</summary>
    internal static GameObject Discount()
    {
        YouHuiPage page = Make<YouHuiPage>("YouHuiPage");
        Buttons(page.btns, "超值礼包", "元宝赠礼", "月卡");
        Label("▶ 返回", page.kuang);
        page.kuang.SetActive(false);
        // Many spaces the four pack entries 100 apart, each holding three pictures of its own.
        page.yhcz.typeZBs = Many<YouHuiChaoZhiZB>("typeZB", page.yhcz, 4);
        for (int i = 0; i < 4; i++) page.yhcz.typeZBs[i].zbPics = Many<TouXiang>("zbPic", page.yhcz.typeZBs[i], 3);
        Label("超值礼包 30元，今日剩余", page.yhcz);
        Label("积分不足，按OK键前往商城", page.yhzl.qianWang);
        Label("积分已满，按OK键领取", page.yhzl.guang);
        Label("已开通月卡", page.yhyk.hasYueKa);
        return page.gameObject;
    }

    /// <summary>Free yuanbao: the two ad buttons and the return row.</summary>
    internal static GameObject FreeYuanBao()
    {
        SongYuanBaoPage page = Make<SongYuanBaoPage>("SongYuanBaoPage");
        Buttons(page.btns, "视频广告", "插屏广告");
        Label("▶ 返回", page.retKuang);
        return page.gameObject;
    }

    /// <summary>
    /// Labels a list's empty hint and its scroll arrows.
    /// </summary>
    static void Scroll(GameObject empty, string hint, GameObject up, GameObject down)
    {
        Label(hint, empty);
        Label("▲", up);
        Label("▼", down);
    }

    /// <summary>
    /// Each text is named name plus its index, such as 强化后3, and the array keeps that index order.
    /// </summary>
    static Text[] Texts(Component parent, int count, string name)
    {
        var texts = new Text[count];
        for (int i = 0; i < count; i++) texts[i] = Add<Text>(Obj(name + i, parent));
        return texts;
    }
}
