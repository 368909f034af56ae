/*
 * Confirmation panel for buying a bundle of the potion tier passed to setZi, which has to be
 * called first to set thisNum. Confirming hides the panel. When yuanBao covers the price, it
 * deducts the price, adds 10 potions for tiers 0 to 2 or 5 for tier 3, shows a popup and reports
 * the item to IGamePay.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuickBuyPotionPanel : MonoBehaviour {
    public Text zi;
    public Text jia;
    private string[] tiShi = new string[]{
        "是否购买10枚凝血丹","是否购买10枚活络丹","是否购买10枚大还丹","是否购买5枚九转还魂丹"
    };
    /// <summary>
    /// Price in yuanBao per bundle, indexed by tier as tiShi is.
    /// </summary>
    private int[] jiaGe = new int[]{50,75,125,125};
    private int thisNum;
	// Use this for initialization
	void Start () {
		
	}

    public void setZi(int num)
    {
        thisNum = num;
        zi.text = tiShi[num];
        jia.text = "消耗" + jiaGe[num] + "元宝";
    }

    /// <summary>
    /// Returns the number of potions added. A result of 0 means yuanBao was short and nothing
    /// changed, which HuiFuPage uses to open the quick-buy dialog.
    /// </summary>
    public int addEventEnterBtn()
    {
        // The panel hides before the price check, so it closes even when the purchase does not go
        // through.
        gameObject.SetActive(false);
        if (GameInfo.userGameInfo.yuanBao >= jiaGe[thisNum])
        {
            GameInfo.userGameInfo.yuanBao -= jiaGe[thisNum];
            switch (thisNum) { 
                case 0:
                    GameInfo.userGameInfo.yao1 += 10;
                    GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "获得凝血丹X10");
                    IGamePay._user.gameBuyItem("47");
                    return 10;
                case 1:
                    GameInfo.userGameInfo.yao2 += 10;
                    GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "获得活络丹X10");
                    IGamePay._user.gameBuyItem("48");
                    return 10;
                case 2:
                    GameInfo.userGameInfo.yao3 += 10;
                    GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "获得大还丹X10");
                    IGamePay._user.gameBuyItem("49");
                    return 10;
                case 3:
                    GameInfo.userGameInfo.yao4 += 5;
                    GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "获得九转还魂丹X5");
                    IGamePay._user.gameBuyItem("50");
                    return 5;
            }
        }
        return 0;
    }

	// Update is called once per frame
	void Update () {
	
	}
}
