/*
 * Fills the detail panel for one owned item, found in userZBData by id: name, description, sell
 * price and stat lines. The text slots are cleared first, and each non-zero stat then takes the
 * first empty slot in a fixed order: hp, fangYu, gongJi, zhiZhen, hongZengJia. Stats beyond
 * shuXing.Length are not shown. When the list is empty, the id is ignored and the fields are
 * blanked, with a price of 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipmentDetailPanel : MonoBehaviour {

    public Text Name;
    public Text jianJie;
    public Text[] shuXing;
    public Text SellPriceText;

	void Start () {
        
	}

    /// <summary>
    /// 显示信息
    /// </summary>
    /// <param name="id">玩家装备id</param>
    public void setInfo(int id)
    {
        for (int i = 0; i < shuXing.Length; i++)
        {
            // Clearing first is required, because each stat below finds its place by looking for
            // the first empty text.
            shuXing[i].text = string.Empty;
        }

        // DangPuPage passes 0 in this case, and the id is never looked up.
        if (UserConfigure.userZBData.ZBPai.Count==0)
        {
            Name.text = string.Empty;
            SellPriceText.text = "卖出价格：0";
            jianJie.text = string.Empty;
            return;
        }

        UserZBInfo info = UserConfigure.userZBData.getUserZBInfoForID(id);
        Name.text = GameInfo.ziColor(info.ZBId.name + "  LV." + info.dengJi, info.ZBId.pinZhi);
        jianJie.text = info.ZBId.tips;
        int glod = GameInfo.getZBJiaGe(info);
        SellPriceText.text = "卖出价格：" + glod;
        if (info.ZBId.hp != 0)
        {
            for (int i = 0; i < shuXing.Length; i++)
            {
                if (shuXing[i].text == string.Empty)
                {
                    // The value scales with level as base + (dengJi - 1) * growth. For example, hp
                    // 100 with chengZhangXueLiang 20 at level 3 shows 140, and level 1 shows only
                    // the base.
                    shuXing[i].text = "生命 +" + (info.ZBId.hp + (info.dengJi - 1) * info.ZBId.chengZhangXueLiang);
                    break;
                }
            }
        }
        if (info.ZBId.fangYu != 0)
        {
            for (int i = 0; i < shuXing.Length; i++)
            {
                if (shuXing[i].text == string.Empty)
                {
                    shuXing[i].text = "防御 +" + (info.ZBId.fangYu + (info.dengJi - 1) * info.ZBId.chengZhangFangYu);
                    break;
                }
            }
        }
        if (info.ZBId.gongJi != 0)
        {
            for (int i = 0; i < shuXing.Length; i++)
            {
                if (shuXing[i].text == string.Empty)
                {
                    shuXing[i].text = "攻击 +" + (info.ZBId.gongJi + (info.dengJi - 1) * info.ZBId.chengZhangGongJi);
                    break;
                }
            }
        }
        if (info.ZBId.zhiZhen != 0)
        {
            for (int i = 0; i < shuXing.Length; i++)
            {
                if (shuXing[i].text == string.Empty)
                {
                    // zhiZhen and hongZengJia are shown as stored, without level scaling.
                    shuXing[i].text = "指针减速 +" + info.ZBId.zhiZhen;
                    break;
                }
            }
        }
        if (info.ZBId.hongZengJia != 0)
        {
            for (int i = 0; i < shuXing.Length; i++)
            {
                if (shuXing[i].text == string.Empty)
                {
                    shuXing[i].text = "技能区间 +" + info.ZBId.hongZengJia;
                    break;
                }
            }
        }
    }

	void Update () {
	
	}
}
