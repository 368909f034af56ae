/*
 * Runs the blacksmith screen. The top row holds a one-click upgrade button and a second button,
 * and the equipment list below fills a detail view with the selected item. yiJianQianghua works
 * out what upgrading every item in shenZB with the player's gold would cost, with levels capped at
 * the player's level; it fills keQH and shows the cost. qiangHua1QueRen then spends the gold and
 * opens tip4. Enter on a list item opens the single-item panel tieJiangTai and stores its id, so
 * viewZB can select that item again. While tieJiangTai or tip4 is open, input goes to them, and
 * closing either one refreshes the screen through qiangOver.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TieJiangPage : MonoBehaviour {
    public EquipmentDetailView zbxq;
    public TieJiangZBL zbl;
    public BtnChangeTool btns;
    public Text qiangHuaZi;
    public GameObject tip4;
    int currentBtn;

    /// <summary>
    /// 0 means the button row has focus, 1 means the equipment list.
    /// </summary>
    int currentHang = 1;
    /// <summary>
    /// Items that the last yiJianQianghua found could gain at least one level.
    /// </summary>
    List<UserZBInfo> keQH = new List<UserZBInfo>();
    
    public GameObject tieJiangTai;
    /// <summary>
    /// Id of the item last opened in tieJiangTai; 0 leaves the list's own selection in place.
    /// </summary>
    int qiangId;
    AudioSource btnOk;
	void Start () {
        tieJiangTai.SetActive(false);
        viewZB();
        btnOk = GameObject.Find("UIMusicOK").GetComponent<AudioSource>();

        GameInfo.isTanHaos[3] = false;
        // Moves focus to the button row when the list selection is in its first line.
        addEventdirectionBtn("up");
        
    }
    void OnDisable()
    {

    }
    public void viewZB()
    {
        zbl.setZBL();
        if (currentHang == 0)
        {//已在强化界面不用移动指针
            zbl.removeKuang();
        }
        // Selects again the item that was upgraded in tieJiangTai after the list is rebuilt.
        if (qiangId != 0)
        {
            zbl.removeKuang();
            zbl.viewKuang(qiangId);
        }
        if (UserConfigure.userZBData.ZB.Count != 0)
        {
            zbxq.setInfo(zbl.getUserZBInfoForCurrent());
        }
        else
        {
            // With no equipment the list can't hold focus, so focus goes to the buttons.
            zbxq.setInfo(null);//无装备
            addEventdirectionBtn("up");
        }
        yiJianQianghua();
    }
    public void qiangOver()
    {
        zbl.qiangOver();
        zbxq.setInfo(zbl.getUserZBInfoForCurrent());
        yiJianQianghua();
    }

    int current1QH;
    /// <summary>
    /// Total gold the one-click upgrade would spend; tip4 shows this value.
    /// </summary>
    int xiaoHaoGlod;
    /// <summary>
    /// Items are taken in list order and share one gold pool. Each one gains levels while the cost
    /// of the next level (zbqhData entry dengJi + 1) fits in gold minus what earlier steps used and
    /// its level stays below the player's. The 1000 count bounds each loop. Example: 300 gold,
    /// costs 100 then 250; the first step leaves 200, the second doesn't fit, so the item joins
    /// keQH with 100 counted.
    /// </summary>
    public void yiJianQianghua()
    {
        if (UserConfigure.userZBData.shenZB.Count == 0)
        {
            qiangHuaZi.text = "无可强化装备";
            btns.btns[0].GetComponent<Button>().interactable = false;
            btns.setCurrentNum(1);
            return;
        }
        keQH.Clear();current1QH = 0;xiaoHaoGlod = 0;
        for (int i = 0; i < UserConfigure.userZBData.shenZB.Count; i++)
        {
            UserZBInfo info = UserConfigure.userZBData.shenZB[i];
            int dengji = info.dengJi;
            ZBQHInfo zbInfo = GameConfigure.zbqhData.getZBQHInfoForID(dengji + 1);
            for (int j = 0; j < 1000; j++)
            {
                if (zbInfo.gold <= GameInfo.userGameInfo.glod- xiaoHaoGlod
                        && dengji < GameInfo.userGameInfo.lv)
                {
                    xiaoHaoGlod += zbInfo.gold;
                    dengji++;
                    zbInfo = GameConfigure.zbqhData.getZBQHInfoForID(dengji + 1);
                }
                else
                {
                    if (zbInfo.gold > GameInfo.userGameInfo.glod- xiaoHaoGlod)
                    {
                        // j != 0 means at least one level was paid for, so only those items are
                        // listed.
                        if (j != 0)
                        {
                            keQH.Add(info);
                        }
                        break;
                    }
                    if (dengji == GameInfo.userGameInfo.lv)
                    {
                        if (j != 0)
                        {
                            keQH.Add(info);
                        }
                        break;
                    }
                }
            }
        }
        // With nothing to upgrade, button 0 is disabled and the highlight moves to button 1.
        if (keQH.Count == 0)
        {
            qiangHuaZi.text = "无可强化装备";
            btns.btns[0].GetComponent<Button>().interactable = false;
            btns.setCurrentNum(1);
            return;
        }
        qiangHuaZi.text = "消耗金币：" + xiaoHaoGlod;
        btns.btns[0].GetComponent<Button>().interactable = true;
    }
    /// <summary>
    /// Repeats the yiJianQianghua steps on keQH, now taking the gold through setGlod and raising
    /// dengJi, so the items share gold in the same order as the estimate.
    /// </summary>
    public void qiangHua1QueRen()
    {
        for (int i = 0; i < keQH.Count; i++)
        {
            ZBQHInfo zbInfo = GameConfigure.zbqhData.getZBQHInfoForID(keQH[i].dengJi + 1);
            for (int j = 0; j < 1000; j++)
            {
                if (zbInfo.gold <= GameInfo.userGameInfo.glod
                        && keQH[i].dengJi < GameInfo.userGameInfo.lv)
                {
                    GameInfo.setGlod(zbInfo.gold * -1);
                    keQH[i].dengJi++;
                    zbInfo = GameConfigure.zbqhData.getZBQHInfoForID(keQH[i].dengJi + 1);
                }
                else
                {
                    if (zbInfo.gold > GameInfo.userGameInfo.glod)
                    {
                        break;
                    }
                    if (keQH[i].dengJi == GameInfo.userGameInfo.lv)
                    {
                        break;
                    }
                }
            }
        }
        // tip4 shows the estimate from yiJianQianghua; the gold spent here is not counted again.
        tip4.SetActive(true);
        tip4.GetComponent<TieJiangTip4>().setInfo(xiaoHaoGlod);
    }

    public void addEventdirectionBtn(string str)
    {
        if (tieJiangTai.activeSelf)
        {
            tieJiangTai.GetComponent<TieJiangQHT>().addEventdirectionBtn(str);
            return;
        }
        if (tip4.activeSelf)
        {
            return;
        }
        switch (str)
        {
            case "left":
                if (currentHang == 1)
                {
                    zbl.addEventdirectionBtn(str);
                    zbxq.setInfo(zbl.getUserZBInfoForCurrent());
                }
                if (currentHang == 0)
                {
                    // Left and right on the button row only move while the upgrade button is
                    // enabled, so the highlight stays on button 1 otherwise.
                    if (btns.btns[0].GetComponent<Button>().interactable)
                    {
                        btns.addEventdirectionBtn(str);
                    }
                    
                }
                break;
            case "right":
                if (currentHang == 1)
                {
                    zbl.addEventdirectionBtn(str);
                    zbxq.setInfo(zbl.getUserZBInfoForCurrent());
                }
                if (currentHang == 0)
                {
                    if (btns.btns[0].GetComponent<Button>().interactable)
                    {
                        btns.addEventdirectionBtn(str);
                    }

                }
                break;
            case "down":
                if (currentHang == 0)
                {
                    // Down from the buttons is blocked when there is no equipment.
                    if(UserConfigure.userZBData.ZB.Count==0)
                    {
                        return;
                    }
                    currentHang = 1;
                    btns.kuang.SetActive(false);
                    zbl.viewKuang();
                }
                else if (currentHang == 1)
                {
                    zbl.addEventdirectionBtn(str);
                    zbxq.setInfo(zbl.getUserZBInfoForCurrent());
                }
                break;
            case "up":
                if (zbl.currentZB / 5 == 0)
                {
                    currentHang = 0;
                    btns.kuang.SetActive(true);
                    if (btns.btns[0].GetComponent<Button>().interactable)
                    {
                        btns.setCurrentNum(0);
                    }else
                    {
                        btns.setCurrentNum(1);
                    }
                    currentBtn= 0;
                    zbl.removeKuang();
                }
                else if (currentHang == 1)
                {
                    zbl.addEventdirectionBtn(str);
                    zbxq.setInfo(zbl.getUserZBInfoForCurrent());
                }

                break;
        }
    }
    /// <summary>
    /// Returns -1 when button 1 is pressed on the button row and 0 otherwise. Enter goes to
    /// tieJiangTai before the OK sound plays.
    /// </summary>
    public int addEventEnterBtn()
    {
        if (tieJiangTai.activeSelf)
        {
            tieJiangTai.GetComponent<TieJiangQHT>().addEventEnterBtn();
            return 0;
        }
        btnOk.Play();
        if (tip4.activeSelf)
        {
            tip4.SetActive(false);
            qiangOver();
            return 0;
        }

        if (currentHang == 0)
        {
            if (btns.addEventEnterBtn() == 1)
            {
                return -1;
            }
            qiangHua1QueRen();
            
        }
        else if (currentHang == 1)
        {
            tieJiangTai.SetActive(true);
            tieJiangTai.GetComponent<TieJiangQHT>().setInfo(zbl.getUserZBInfoForCurrent());
            // Stored so viewZB selects this item again after the panel closes.
            qiangId = zbl.getUserZBInfoForCurrent().id;
        }
        return 0;
    }

    /// <summary>
    /// Esc goes to tieJiangTai first and closes it when the panel returns -1; tip4 is just closed.
    /// Both paths refresh through qiangOver. Returns -1 only when neither is open.
    /// </summary>
    public int addEscEnterBtn()
    {
        if (tieJiangTai.activeSelf)
        {
            int num = tieJiangTai.GetComponent<TieJiangQHT>().addEscEnterBtn();
            if (num == -1)
            {
                tieJiangTai.SetActive(false);
                qiangOver();
            }

            return 0;
        }
        if (tip4.activeSelf)
        {
            tip4.SetActive(false);
            qiangOver();
            return 0;
        }
        return -1;
    }
    void Update () {
	
	}
}
