/*
 * Pawnshop page that routes direction, Enter and Esc input. Open overlays take input first:
 * ConfirmPanel for a single sale, chuShouXuanZe for picking qualities, and getGlodYiJian for the
 * sale result. Otherwise focus sits on one of two rows. currentHang 0 is the Buttons row, with
 * kuang and currentBtn. currentHang 1 is the ListPanel grid, whose item drives DetailPanel.
 * OneClickButton being active marks one-click mode. In that mode Enter in the grid toggles items
 * and updates the total in glodText, and Enter on button 0 sells all marked items.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 当铺
/// </summary>
public class DangPuPage : MonoBehaviour {

    /// <summary>
    /// 装备详情
    /// </summary>
    public EquipmentDetailPanel DetailPanel;
    /// <summary>
    /// 装备列
    /// </summary>
    public DangPuZBL ListPanel;
    public GameObject[] Buttons;
    public GameObject kuang;
    public GameObject ConfirmPanel;
    public GameObject OneClickButton;
    public GameObject getGlodYiJian;
    public GameObject chuShouXuanZe;
    /// <summary>
    /// Starts at 1, so input first goes to the equipment grid.
    /// </summary>
    int currentHang = 1;
    public Text glodText;

    AudioSource btnOk;
    /// <summary>
    /// Button 0 starts or completes a one-click sale. Button 1 leaves one-click mode, or makes
    /// addEventEnterBtn return -1 when not in it.
    /// </summary>
    int currentBtn;

	void Start () {
        // Overlays are hidden before the list is built, so the routing in addEventdirectionBtn
        // starts with no overlay open.
        btnOk = GameObject.Find("UIMusicOK").GetComponent<AudioSource>();
        ConfirmPanel.SetActive(false);
        OneClickButton.SetActive(false);
        getGlodYiJian.SetActive(false);
        viewZB();
	}

    void OnDisable()
    {
    }

    public void viewZB()
    {
        // setZBL rebuilds every slot and resets the cursor to 0. The grid cursor is then hidden
        // again if focus is on the button row.
        ListPanel.setZBL();
        if (currentHang == 0)
        {
            ListPanel.removeKuang();
        }
        if (UserConfigure.userZBData.ZBPai.Count != 0)
        {
            DetailPanel.setInfo(UserConfigure.userZBData.ZBPai[ListPanel.currentZB].id);
        }
        else
        {
            DetailPanel.setInfo(0);
            // "up" reaches the first-row branch because setZBL left currentZB at 0. With an empty
            // list, that branch puts focus on button 1.
            addEventdirectionBtn("up");
            Buttons[0].GetComponent<Button>().interactable = false;
        }
    }

    public void removeOneZB()
    {
        // Unlike viewZB, this updates the grid in place, so the cursor stays near the sold item
        // instead of returning to 0.
        ListPanel.removeOne();
        if (currentHang==0)
        {
            ListPanel.removeKuang();
        }
        if (UserConfigure.userZBData.ZBPai.Count != 0)
        {
            DetailPanel.setInfo(UserConfigure.userZBData.ZBPai[ListPanel.currentZB].id);
        }
        else
        {
            DetailPanel.setInfo(0);
            addEventdirectionBtn("up");
            Buttons[0].GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// 一键出售确认变化
    /// </summary>
    public void yiJianShowChangeOk()
    {
        // The picker has already hidden itself, so the "down" below reaches this page's own
        // switch.
        int glod = ListPanel.yiJianShow();
        glodText.text = "合计：" + glod;
        if (glod==0)
        {
            OneClickButton.GetComponent<Button>().interactable = false;
            // With a zero total the one-click button is disabled. "down" moves focus off the
            // button row into the grid when there are items; from the grid it moves the cursor
            // down.
            addEventdirectionBtn("down");
        }
        else
        {
            OneClickButton.GetComponent<Button>().interactable = true;
        }
    }

    public void addEventdirectionBtn(string str)
    {
        // Priority order: the confirm dialog, then the quality picker, then the page's own two
        // rows.
        if (ConfirmPanel.activeSelf)
        {
            ConfirmPanel.GetComponent<DangPuECQR>().addEventdirectionBtn(str);
        }
        else if (chuShouXuanZe.activeSelf)
        {
            chuShouXuanZe.GetComponent<ChuShouXuanZe>().addEventdirectionBtn(str);
        }
        else
        {
            switch (str)
            {
                case "left":
                    if (currentHang == 1)
                    {
                        ListPanel.addEventdirectionBtn(str);
                        // After the grid moves its cursor, the details are refreshed from the
                        // sorted list at the new index.
                        DetailPanel.setInfo(UserConfigure.userZBData.ZBPai[ListPanel.currentZB].id);
                    }
                    if (currentHang == 0)
                    {
                        if (UserConfigure.userZBData.ZBPai.Count == 0)
                        {
                            return;
                        }
                        // In one-click mode with a zero total, the button row is frozen. The text
                        // is compared with "合计：0", the exact string yiJianShowChangeOk writes for
                        // zero.
                        if (OneClickButton.activeSelf && glodText.text == "合计：" + 0)
                        {
                            return;
                        }
                        currentBtn--;
                        // The cursor clamps at button 0 and returns early, so kuang is not moved.
                        if (currentBtn == -1)
                        {
                            currentBtn = 0;
                            return;
                        }
                        hang1Btns();
                    }
                    break;
                case "right":
                    if (currentHang == 1)
                    {
                        ListPanel.addEventdirectionBtn(str);
                        DetailPanel.setInfo(UserConfigure.userZBData.ZBPai[ListPanel.currentZB].id);
                    }
                    if (currentHang == 0)
                    {
                        if (UserConfigure.userZBData.ZBPai.Count == 0)
                        {
                            return;
                        }
                        if (OneClickButton.activeSelf && glodText.text == "合计：" + 0)
                        {
                            return;
                        }
                        currentBtn++;
                        if (currentBtn == Buttons.Length)
                        {
                            currentBtn = Buttons.Length - 1;
                            return;
                        }
                        hang1Btns();
                    }
                    break;
                case "down":
                    if (currentHang == 0)
                    {
                        // The grid cannot take focus when there are no items.
                        if (UserConfigure.userZBData.ZBPai.Count == 0)
                        {
                            return;
                        }
                        currentHang = 1;
                        kuang.SetActive(false);
                            ListPanel.viewKuang();
                    }
                    else if (currentHang == 1)
                    {
                        ListPanel.addEventdirectionBtn(str);
                        DetailPanel.setInfo(UserConfigure.userZBData.ZBPai[ListPanel.currentZB].id);
                    }
                    break;
                case "up":
                    // Any cursor in the grid's first row (index 0 to 4) sends focus up to the
                    // button row. For example, index 3 goes up while index 7 moves to 2 inside the
                    // grid. This branch also runs again when focus is already on the button row,
                    // which re-picks currentBtn.
                    if (ListPanel.currentZB / 5 == 0)
                    {
                        currentHang = 0;
                        kuang.SetActive(true);
                        // Button 1 is chosen when there is nothing to sell or the one-click total
                        // is zero; otherwise the cursor starts on button 0.
                        if (UserConfigure.userZBData.ZBPai.Count == 0)
                        {
                            currentBtn = 1;
                        }
                        else
                        {
                            currentBtn = 0;
                        }
                        if (OneClickButton.activeSelf && glodText.text == "合计：" + 0)
                        {
                            currentBtn = 1;
                        }
                        ListPanel.removeKuang();
                        hang1Btns();
                        return;
                    }
                    if (currentHang == 1)
                    {
                        ListPanel.addEventdirectionBtn(str);
                        DetailPanel.setInfo(UserConfigure.userZBData.ZBPai[ListPanel.currentZB].id);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Closes only the topmost open layer per press and returns 0. It returns -1 when nothing here
    /// was open.
    /// </summary>
    public int addEscEnterBtn()
    {
        if (ConfirmPanel.activeSelf)
        {
            ConfirmPanel.SetActive(false);
            return 0;
        }
        if (getGlodYiJian.activeSelf)
        {
            getGlodYiJian.SetActive(false);
            return 0;
        }
        if (chuShouXuanZe.activeSelf)
        {
            // Closing the picker also leaves one-click mode.
            chuShouXuanZe.SetActive(false);
            OneClickButton.SetActive(false);
            return 0;
        }
        if (OneClickButton.activeSelf)
        {
            OneClickButton.SetActive(false);
            // Leaving one-click mode rebuilds the grid, and setZBL's new slots carry no selection
            // marks.
            viewZB();
            return 0;
        }
        return -1;
    }

    public int addEventEnterBtn()
    {
        if (ConfirmPanel.activeSelf)
        {
            // The dialog sells or cancels and hides itself. removeOneZB then re-syncs the grid in
            // either case.
            ConfirmPanel.GetComponent<DangPuECQR>().addEventEnterBtn();
            removeOneZB();
            return 0;
        }
        // The confirm sound plays for every Enter that the confirm dialog does not handle,
        // including presses that return -1.
        btnOk.Play();
        if (getGlodYiJian.activeSelf)
        {
            getGlodYiJian.SetActive(false);
            return 0;
        }
        if (chuShouXuanZe.activeSelf)
        {
            chuShouXuanZe.GetComponent<ChuShouXuanZe>().addEventEnterBtn();
            return 0;
        }

        if (currentHang == 0)
        {
            if (currentBtn == 1)
            {
                if (OneClickButton.activeSelf)
                {
                    OneClickButton.SetActive(false);
                    viewZB();
                    return 0;
                }
                return -1;
            }
            if (currentBtn == 0)
            {
                if (UserConfigure.userZBData.ZBPai.Count == 0)
                {
                    return 0;
                }
                if (!OneClickButton.activeSelf)
                {
                    // The first press on button 0 enters one-click mode and opens the quality
                    // picker.
                    OneClickButton.SetActive(true);
                    chuShouXuanZe.SetActive(true);
                    chuShouXuanZe.GetComponent<ChuShouXuanZe>().setInfo();
                }
                else
                {
                    getGlodYiJian.SetActive(true);
                    OneClickButton.SetActive(false);
                    // The second press sells. removeZBFor1Jian collects and removes the items,
                    // then viewZB rebuilds the grid. heJiGlod is untouched by setZBL, so
                    // getHeJiGlod still returns the total of the items just sold.
                    ListPanel.removeZBFor1Jian();
                    viewZB();
                    getGlodYiJian.GetComponent<DangPuCSCG>().setGlodNum(ListPanel.getHeJiGlod());
                }
            }
        }
        else if (currentHang==1)
        {
            if (OneClickButton.activeSelf)
            {
                // In one-click mode, Enter toggles the item under the cursor, and the button stays
                // usable only while the total is non-zero.
                glodText.text = "合计：" + ListPanel.changeDuiView();
                if (glodText.text!="合计：0")
                {
                    OneClickButton.GetComponent<Button>().interactable = true;
                }
                else
                {
                    OneClickButton.GetComponent<Button>().interactable = false;
                }
                return 0;
            }
            ConfirmPanel.SetActive(true);
            // The dialog is shown either way, but it is filled with the item under the cursor only
            // when the list has items.
            if (UserConfigure.userZBData.ZBPai.Count!=0)
            {
                ConfirmPanel.GetComponent<DangPuECQR>().setInfo(UserConfigure.userZBData.ZBPai[ListPanel.currentZB]);
            }
        }
        return 0;
    }

    void hang1Btns()
    {
        // Moves the button-row cursor onto the button at currentBtn.
        kuang.transform.localPosition = Buttons[currentBtn].transform.localPosition;
    }



	void Update () {
	
	}
}
