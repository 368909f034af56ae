/*
 * Drives the shop screen from direction, Enter and Esc input. The top row pages through item
 * images with left and right and scrolls the item strip once the cursor reaches zhuanNum. Down
 * moves focus to a second row shown by retKuang. Items 0 to 2 sell yuanBao packs: if YunBi covers
 * the price, a confirmation popup is created with a reward callback; otherwise the payment call
 * gets that callback. Items 3 to 5 trade yuanBao straight for gold. Open popups take input before
 * the shop does, and while isBuy is set every handler returns at once.
 */
using LitJson;
using UnityEngine;

public class ShopPage : MonoBehaviour {

    public GameObject itemsView;
    public GameObject[] images;
    /// <summary>
    /// Index into images of the selected item; only that item's image is active while the top row
    /// has focus.
    /// </summary>
    int currentItem = 0;
    /// <summary>
    /// Index from which the strip scrolls: moveObj runs for currentItem &gt;= zhuanNum.
    /// </summary>
    int zhuanNum = 4;

    /// <summary>
    /// 0 means the item row has focus, 1 means the retKuang row.
    /// </summary>
    int currentHang = 0;
    public GameObject retKuang;
    public GameObject left;
    public GameObject right;
    string xiaoYuanBao = "PD123G2016120503";//小元宝
    string daYuanBao = "PD123G2016120504";//大元宝
    string chaoDaYB = "PD123G2016120507";//超大元宝
    /// <summary>
    /// Product key of the purchase in progress, read again when the confirmation popup is accepted.
    /// </summary>
    string currentKey = string.Empty;
    AudioSource btnOk;
    public GameObject ksgmTS;
    public GameObject sceneTS;
    public UnityEngine.UI.Text tsz;
    /// <summary>
    /// Confirmation popup created for each purchase; it is null until the first one and destroyed
    /// on cancel or Esc.
    /// </summary>
    GameObject erCiQueRen;
	void Start () {
        // Starts at 1 so only the first item's image stays visible.
        for (int i = 1; i < images.Length; i++)
        {
            images[i].SetActive(false);
        }
        // The cursor starts on item 0, so the left arrow hint is hidden.
        left.SetActive(false);
        retKuang.SetActive(false);
        btnOk = GameObject.Find("UIMusicOK").GetComponent<AudioSource>();
    }

    void OnDisable()
    {
    }
    public void addEventdirectionBtn(string str)
    {
        if (IGamePay._user.isBuy)
        {//已购买全部，股关闭商店的所有操作选项
            return;
        }
        // Open popups take direction input first, erCiQueRen before ksgmTS.
        if (erCiQueRen != null && erCiQueRen.activeSelf)
        {
            erCiQueRen.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
            return;
        }
        if (ksgmTS.activeSelf)
        {
            ksgmTS.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
            return;
        }
        switch (str)
        {
            case "left":
                // Left only moves within the item row and stops at item 0.
                if (currentHang == 0)
                {
                    if (currentItem == 0)
                        return;
                    left.SetActive(true);
                    right.SetActive(true);
                    images[currentItem].SetActive(false);
                    currentItem--;
                    images[currentItem].SetActive(true);
                    if (currentItem == 0)
                    {
                        left.SetActive(false);
                    }
                    // At index zhuanNum moveObj puts the strip at offset 0, so lower indices need
                    // no move.
                    if (currentItem >= zhuanNum)
                    {
                        moveObj();
                    }
                }
                break;
            case "right":
                // Right is ignored on row 1 and at the last item.
                if (currentHang == 1 || currentItem == images.Length - 1)
                    return;
                left.SetActive(true);
                right.SetActive(true);
                images[currentItem].SetActive(false);
                currentItem++;
                images[currentItem].SetActive(true);
                if (currentItem == images.Length - 1)
                {
                    right.SetActive(false);
                }
                if (currentItem >= zhuanNum)
                {
                    moveObj();
                }
                break;
            case "up":
                // Returns focus to the item row and shows the selected image again.
                if (currentHang == 1)
                {
                    currentHang = 0;
                    retKuang.SetActive(false);
                    images[currentItem].SetActive(true);
                }

                break;
            case "down":
                // Hides the item image and shows retKuang, so only one row looks selected.
                if (currentHang == 0)
                {
                    currentHang = 1;
                    retKuang.SetActive(true);
                    images[currentItem].SetActive(false);
                }
                break;
        }
    }
    void moveObj()
    {
        // Target x is (currentItem - zhuanNum) * -210; with zhuanNum 4, item 6 gives -420.
        iTween.moveTo(itemsView, 0.2f, 0f, new Vector3((currentItem- zhuanNum)*-210, 0f, 0f));
    }
    /// <summary>
    /// Reward for the small pack: takes 500 YunBi, adds YBandJBs[1] yuanBao and 50 to yuanBaoJF,
    /// shows a popup message and closes ksgmTS.
    /// </summary>
    void ksgmTSBuy50()
    {
        GameInfo.YunBi -= 500;
        GameInfo.userGameInfo.yuanBao += GameInfo.YBandJBs[1];
        GameInfo.yuanBaoJF += 50;
        GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "获得" + GameInfo.YBandJBs[1] +  "元宝");
        ksgmTS.SetActive(false);
    }
    /// <summary>
    /// Reward for the largest pack: takes 30000 YunBi, adds YBandJBs[5] yuanBao and 3000 to
    /// yuanBaoJF.
    /// </summary>
    void ksgmTSBuy3000()
    {
        GameInfo.YunBi -= 30000;
        GameInfo.userGameInfo.yuanBao += GameInfo.YBandJBs[5];
        GameInfo.yuanBaoJF += 3000;
        GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "获得" + GameInfo.YBandJBs[5] + "元宝");
        ksgmTS.SetActive(false);
    }
    /// <summary>
    /// Reward for the medium pack: takes 3000 YunBi, adds YBandJBs[0] yuanBao and 300 to yuanBaoJF.
    /// </summary>
    void ksgmTSBuy300()
    {
        GameInfo.YunBi -= 3000;
        GameInfo.userGameInfo.yuanBao += GameInfo.YBandJBs[0];
        GameInfo.yuanBaoJF += 300;
        GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "获得" + GameInfo.YBandJBs[0] + "元宝");
        ksgmTS.SetActive(false);
    }
    /// <summary>
    /// Checks, in order, isBuy, the success notice, the confirmation popup, ksgmTS and then the
    /// focused row. Returns -1 only when focus is on row 1 and nothing else has taken the press;
    /// otherwise 0. The OK sound plays before any check.
    /// </summary>
    public int addEventEnterBtn()
    {
        btnOk.Play();
        if (IGamePay._user.isBuy)
        {//已购买全部，股关闭商店的所有操作选项
            return 0;
        }
        // Enter on the success notice only dismisses it.
        if (sceneTS.activeSelf)
        {
            sceneTS.SetActive(false);
            return 0;
        }
        if (erCiQueRen != null && erCiQueRen.activeSelf)
        {
            // Popup button 0 confirms: the item's price is taken from YunBi and the popup finishes
            // the purchase for currentKey. Any other button destroys the popup.
            if (erCiQueRen.GetComponent<BtnChangeTool>().addEventEnterBtn() == 0)
            {//产生购买
                GameInfo.YunBi -= GameInfo.getItemInfoForKey(currentKey).price;
                erCiQueRen.GetComponent<ErCiQueRenKuang>().addEventEnterBtn(currentKey);
                return 0;
            }
            Destroy(erCiQueRen);
            return 0;
        }
        if (ksgmTS.activeSelf)
        {
            // ksgmTS opens when yuanBao run short. Its button 0 buys the small pack and button 1
            // the medium pack, each through the popup if YunBi suffice or through payment
            // otherwise.
            if (ksgmTS.GetComponent<BtnChangeTool>().addEventEnterBtn() == 0)
            {
                currentKey = xiaoYuanBao;
                ItemsInfo item = GameInfo.getItemInfoForKey(currentKey);
                if (GameInfo.YunBi >= item.price)
                {
                    // The popup is loaded from Resources, parented next to the shop and placed at
                    // the parent's origin at unit scale.
                    erCiQueRen = Instantiate(Resources.Load(PathAllStatic.tanChuPath + "erCiQueRen", typeof(GameObject))) as GameObject;
                    erCiQueRen.transform.parent = this.transform.parent;
                    erCiQueRen.transform.localPosition = Vector3.zero;
                    erCiQueRen.transform.localScale = Vector3.one;
                    erCiQueRen.GetComponent<ErCiQueRenKuang>().setInfo(item, ksgmTSBuy50);
                }
                else
                {
                    IGamePay._user.pay(xiaoYuanBao, ksgmTSBuy50);
                }
            }
            if (ksgmTS.GetComponent<BtnChangeTool>().addEventEnterBtn() == 1)
            {
                currentKey = daYuanBao;
                ItemsInfo item = GameInfo.getItemInfoForKey(currentKey);
                if (GameInfo.YunBi >= item.price)
                {
                    erCiQueRen = Instantiate(Resources.Load(PathAllStatic.tanChuPath + "erCiQueRen", typeof(GameObject))) as GameObject;
                    erCiQueRen.transform.parent = this.transform.parent;
                    erCiQueRen.transform.localPosition = Vector3.zero;
                    erCiQueRen.transform.localScale = Vector3.one;
                    erCiQueRen.GetComponent<ErCiQueRenKuang>().setInfo(item, ksgmTSBuy300);
                }
                else
                {
                    IGamePay._user.pay(daYuanBao, ksgmTSBuy300);
                }

            }

            // ksgmTS stays open after a choice; the reward callbacks close it.
            return 0;
        }

        // Item index maps to offer: 0 medium pack, 1 small pack, 2 largest pack, and 3, 4, 5 gold
        // for 450, 95 and 20 yuanBao.
        if (currentHang == 0)
        {
            switch (currentItem)
            {
                case 0:
                    currentKey = daYuanBao;
                    ItemsInfo item = GameInfo.getItemInfoForKey(currentKey);
                    if (GameInfo.YunBi >= item.price)
                    {
                        erCiQueRen = Instantiate(Resources.Load(PathAllStatic.tanChuPath + "erCiQueRen", typeof(GameObject))) as GameObject; ;
                        erCiQueRen.transform.parent = this.transform.parent;
                        erCiQueRen.transform.localPosition = Vector3.zero;
                        erCiQueRen.transform.localScale = Vector3.one;
                        erCiQueRen.GetComponent<ErCiQueRenKuang>().setInfo(item, ksgmTSBuy300);
                    }
                    else
                    {
                        IGamePay._user.pay(daYuanBao, ksgmTSBuy300);
                    }
                    break;
                case 1:
                    currentKey = xiaoYuanBao;
                    ItemsInfo item1 = GameInfo.getItemInfoForKey(currentKey);
                    if (GameInfo.YunBi >= item1.price)
                    {
                        erCiQueRen = Instantiate(Resources.Load(PathAllStatic.tanChuPath + "erCiQueRen", typeof(GameObject))) as GameObject;
                        erCiQueRen.transform.parent = this.transform.parent;
                        erCiQueRen.transform.localPosition = Vector3.zero;
                        erCiQueRen.transform.localScale = Vector3.one;
                        erCiQueRen.GetComponent<ErCiQueRenKuang>().setInfo(item1, ksgmTSBuy50);
                    }
                    else
                    {
                        IGamePay._user.pay(xiaoYuanBao, ksgmTSBuy50);
                    }

                    break;
                case 2:
                    
                    currentKey = chaoDaYB;
                    ItemsInfo item2 = GameInfo.getItemInfoForKey(currentKey);
                    if (GameInfo.YunBi >= item2.price)
                    {
                        erCiQueRen = Instantiate(Resources.Load(PathAllStatic.tanChuPath + "erCiQueRen", typeof(GameObject))) as GameObject;
                        erCiQueRen.transform.parent = this.transform.parent;
                        erCiQueRen.transform.localPosition = Vector3.zero;
                        erCiQueRen.transform.localScale = Vector3.one;
                        erCiQueRen.GetComponent<ErCiQueRenKuang>().setInfo(item2, ksgmTSBuy3000);
                    }
                    else
                    {
                        IGamePay._user.pay(chaoDaYB, ksgmTSBuy3000);
                    }
                    break;
                case 5:
                    // Gold offers spend yuanBao directly with no confirmation popup, and short
                    // funds open ksgmTS instead. Example: 100 yuanBao on item 5 leaves 80 and adds
                    // YBandJBs[4] gold.
                    if (GameInfo.userGameInfo.yuanBao >= 20)
                    {
                        GameInfo.userGameInfo.yuanBao -= 20;
                        GameInfo.userGameInfo.glod += GameInfo.YBandJBs[4];
                        sceneTS.SetActive(true);
                        tsz.text = "购买成功\n获得金币" + GameInfo.YBandJBs[4];
                        IGamePay._user.gameBuyItem("45");
                    }
                    else
                    {
                        ksgmTS.SetActive(true);
                    }
                    break;
                case 4:
                    if (GameInfo.userGameInfo.yuanBao >= 95)
                    {
                        GameInfo.userGameInfo.yuanBao -= 95;
                        GameInfo.userGameInfo.glod += GameInfo.YBandJBs[3];
                        sceneTS.SetActive(true);
                        tsz.text = "购买成功\n获得金币" + GameInfo.YBandJBs[3];
                        IGamePay._user.gameBuyItem("44");
                    }
                    else
                    {
                        ksgmTS.SetActive(true);
                    }
                    break;
                case 3:
                    if (GameInfo.userGameInfo.yuanBao >= 450)
                    {
                        GameInfo.userGameInfo.yuanBao -= 450;
                        GameInfo.userGameInfo.glod += GameInfo.YBandJBs[2];
                        sceneTS.SetActive(true);
                        tsz.text = "购买成功\n获得金币" + GameInfo.YBandJBs[2];
                        IGamePay._user.gameBuyItem("43");
                    }
                    else
                    {
                        ksgmTS.SetActive(true);
                    }
                    break;


            }
        }
        if (currentHang == 1)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Esc closes the innermost open popup and returns 0; with none open it returns -1. While isBuy
    /// is set it returns 0.
    /// </summary>
    public int addEscEnterBtn()
    {
        if (IGamePay._user.isBuy)
        {//已购买全部，股关闭商店的所有操作选项
            return 0;
        }
        if (erCiQueRen != null && erCiQueRen.activeSelf)
        {
            Destroy(erCiQueRen); return 0;
        }
        if (ksgmTS.activeSelf)
        {
            ksgmTS.SetActive(false); return 0;
        }
        return -1;
    }
    void Update () {
	}
}
