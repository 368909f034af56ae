/*
 * Routes controller input for the recovery page across three columns: the hero list (currentLie
 * 0), the potion picker (1) and the return button (2). Direction and confirm presses go first to
 * whichever overlay is open: the quick-buy dialog, the potion purchase panel or the revive panel.
 * They reach the columns only when no overlay is active. Confirming on a hero uses the selected
 * potion, or opens the revive or purchase panel when the hero is dead or out of that potion. When
 * yuanBao is short, a quick-buy dialog is created and buyOver remembers which panel to reopen.
 */
using UnityEngine;

public class HuiFuPage : MonoBehaviour {
    public HuiFuHeros heros;
    public HuiFuYaoPin yaoPins;
    public GameObject retKuang;
    public AudioSource huiFuYin;
    public GameObject fuHuoPage;
    public QuickBuyPotionPanel buyYao;
    /// <summary>
    /// Column with focus: 0 for heroes, 1 for potions, 2 for the return button. It starts at 0.
    /// </summary>
    private int currentLie;
    private AudioSource btnOk;
    /// <summary>
    /// Quick-buy dialog made by GameInfo.ksBuy. It stays referenced after it is hidden, so
    /// activeSelf is checked along with null.
    /// </summary>
    private GameObject ksBuy;
    /// <summary>
    /// Passed to the quick-buy dialog on confirm; it is set to reopen either the revive panel or
    /// the potion purchase panel.
    /// </summary>
    private System.Action buyOver;
    // Use this for initialization
    void Start () {
        btnOk = GameObject.Find("UIMusicOK").GetComponent<AudioSource>();
        GameInfo.isTanHaos[0] = false;
	}

    void OnDisable()
    {
    }

    /// <summary>
    /// Shows the revive panel with its BtnChangeTool selection reset to 0.
    /// </summary>
    public void buyOverFuHuo() {
        fuHuoPage.SetActive(true);
        fuHuoPage.GetComponent<BtnChangeTool>().setCurrentNum(0);
    }

    public void buyOverBuyYao()
    {
        buyYao.gameObject.SetActive(true);
        buyYao.gameObject.GetComponent<BtnChangeTool>().setCurrentNum(0);
        // The purchase prompt follows the potion tier selected in HuiFuYaoPin.
        buyYao.setZi(yaoPins.getNum());
    }

    public void addEventdirectionBtn(string str) {
        if (ksBuy != null)
        {
            if (ksBuy.activeSelf)
            {
                ksBuy.GetComponent<KuaiSuBuy>().addEventdirectionBtn(str);
                return;
            }
        }
        if (buyYao.gameObject.activeSelf)
        {
            buyYao.gameObject.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
            return;
        }
        if (fuHuoPage.activeSelf) {
            fuHuoPage.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
            return;
        }
        switch (str)
        {
            case "left":
                currentLie--;
                // Moving left past column 0 restores 0 and returns without changing any highlight.
                if (currentLie == -1)
                {
                    currentLie = 0;
                    return;
                }
                if (currentLie == 0)
                {
                    heros.xuanZeThis();
                    yaoPins.liKai();
                }
                else if (currentLie == 1)
                {
                    heros.liKaiThis();
                    yaoPins.xuanZhong();
                    retKuang.SetActive(false);
                }
                else if (currentLie == 2)
                {
                    retKuang.SetActive(true);
                }
                break;
            case "right":
                currentLie++;
                if (currentLie == 3)
                {
                    currentLie = 2;
                    return;
                }
                // Moving right into column 1 moves the highlight from the hero to the potions.
                // Moving into column 2 clears the potion frame and shows retKuang.
                if (currentLie == 1)
                {
                    heros.liKaiThis();
                    yaoPins.xuanZhong();
                }
                else if (currentLie == 2)
                {
                    yaoPins.liKai();
                    retKuang.SetActive(true);
                }
                break;
            // Up and down go only to the hero or potion column; the return column ignores them.
            case "up":
                if (currentLie == 0)
                {
                    heros.addEventdirectionBtn(str);
                }
                else if (currentLie == 1) {
                    yaoPins.addEventdirectionBtn(str);
                }
                break;
            case "down":
                if (currentLie == 0)
                {
                    heros.addEventdirectionBtn(str);
                }
                else if (currentLie == 1)
                {
                    yaoPins.addEventdirectionBtn(str);
                }
                break;
        }
    }

    public int addEventEnterBtn()
    {
        if (fuHuoPage.activeSelf)
        {
            // When the panel's button tool returns 1, the panel is closed the same way Esc closes
            // it.
            if (fuHuoPage.GetComponent<BtnChangeTool>().addEventEnterBtn() == 1)
            {
                addEscEnterBtn();
                return 0;
            }
            // A revive costs 50 yuanBao, which is deducted and reported to IGamePay before the
            // hero is restored. Without enough yuanBao, a quick-buy dialog opens and buyOver is
            // set to reopen the revive panel.
            if (GameInfo.userGameInfo.yuanBao >= 50)
            {
                GameInfo.userGameInfo.yuanBao -= 50;
                IGamePay._user.gameBuyItem("46");
                 IGamePay._user.gameUseItem("46"); 
                heros.fuHuo(); 
            }
            else
            {
                ksBuy = GameInfo.ksBuy(GameObject.Find("CreateObj").transform, 0);
                buyOver = buyOverFuHuo;
            }
            // The revive panel closes in both cases.
            fuHuoPage.SetActive(false);
            return 0;
        }
        if (buyYao.gameObject.activeSelf)
        {
            if (buyYao.gameObject.GetComponent<BtnChangeTool>().addEventEnterBtn() == 1)
            {
                addEscEnterBtn();
                return 0;
            }
            // buyYao returns the number of potions bought, or 0 when yuanBao was short. After a
            // purchase, changeYaoInfo reloads the count and label from GameInfo.userGameInfo.
            int addYaoNum = buyYao.addEventEnterBtn();
            if (addYaoNum == 0)
            {
                ksBuy = GameInfo.ksBuy(GameObject.Find("CreateObj").transform, 0);
                buyOver = buyOverBuyYao;
            }
            else
            {
                yaoPins.currentYaoNum += addYaoNum;
                yaoPins.changeYaoInfo();
            }
            return 0;
        }
        if (ksBuy != null)
        {
            if (ksBuy.activeSelf)
            {
                ksBuy.GetComponent<KuaiSuBuy>().addEventEnterBtn(buyOver);
                return 0;
            }
        }
        if (currentLie == 0)
        {
            // A dead hero opens the revive panel instead of using a potion.
            if (heros.getCurrentHeroHp() == 0)
            {
                buyOverFuHuo();
                return 0;
            }
            if (yaoPins.currentYaoNum > 0)
            {
                // getNum gives the selected tier, which useYaoPin uses both for the heal share and
                // for which stock to decrement. changeYaoInfo then refreshes the shown count.
                heros.addEventEnterBtn(yaoPins.getNum());
                huiFuYin.Play();
                yaoPins.changeYaoInfo();
            }
            else {
                buyOverBuyYao();
            }
        }
        // Only the return column returns 1; every other path returns 0.
        if (currentLie == 2)
        {
            btnOk.Play();
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Closes one open overlay, checked in the order revive panel, purchase panel, quick-buy
    /// dialog, and returns 0. It returns -1 when none was open.
    /// </summary>
    public int addEscEnterBtn()
    {
        if (fuHuoPage.activeSelf)
        {
            fuHuoPage.SetActive(false);
            return 0;
        }

        if (buyYao.gameObject.activeSelf)
        {
            buyYao.gameObject.SetActive(false);
            return 0;
        }
        if (ksBuy != null)
        {
            if (ksBuy.activeSelf)
            {
                ksBuy.GetComponent<KuaiSuBuy>().addEventEscBtn();
                return 0;
            }
        }
        return -1;
    }

	// Update is called once per frame
	void Update () {
		
	}
}
