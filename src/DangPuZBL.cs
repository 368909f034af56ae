/*
 * Five-column equipment grid in which objs[i] is bound to UserConfigure.userZBData.ZBPai[i] by
 * index. setZBL sorts ZBPai and creates at most 15 slots. newHang creates up to five more whenever
 * the cursor moves past the last created slot, so objs can hold fewer slots than ZBPai has items.
 * currentZB is the cursor: viewKuang shows it and scrolls Container through moveObj once the
 * cursor row reaches zhuanNum. For one-click selling, yiJianShow marks items whose pinZhi appears
 * in GameInfo.yiJianMai and sums their prices into heJiGlod, and changeDuiView toggles a single
 * item. removeZBFor1Jian gathers the marked and the not-yet-created matching items into
 * GameInfo.yiJianXuanZhongs before the data removal.
 */
using UnityEngine;
using System.Collections.Generic;

public class DangPuZBL : MonoBehaviour {

    public Transform Container;
    List<GameObject> objs = new List<GameObject>();
    /// <summary>
    /// setZBL creates (zhuanNum + 1) * 5 = 15 slots up front, and rows above this index trigger
    /// scrolling.
    /// </summary>
    int zhuanNum = 2;
    public GameObject shang;
    public GameObject DownButton;
    public GameObject ItemPrefab;
    public GameObject EmptyHint;
    /// <summary>
    /// Row index of the last item across all of ZBPai, not only the created slots.
    /// </summary>
    int hang;
    public int currentZB;
    int heJiGlod;
    /// <summary>
    /// Set by yiJianShow, so that slots newHang adds later get the same quality marks.
    /// </summary>
    bool isYiJianShow = false;

	void Start () {
	}

    /// <summary>
    /// 删除当前项后改变当前项
    /// </summary>
    public void removeOne()
    {
        // Runs after the item at currentZB has left ZBPai. If the cursor was on the last item,
        // currentZB now equals Count, so that slot is dropped and the cursor steps back. For
        // example, with 7 items and the cursor on 6, Count becomes 6, slot 6 is destroyed and the
        // cursor moves to 5.
        if (currentZB == UserConfigure.userZBData.ZBPai.Count)
        {
            Destroy(objs[currentZB]);
            objs.RemoveAt(currentZB);
            currentZB--;
            // A result of 4 means the cursor stepped back into the previous row, so the scroll is
            // redone.
            if (currentZB % 5 == 4)
            {
                moveObj();
            }
            
        }
        // No slots left: the method stops before rebinding, and before viewKuang, which would
        // index an empty objs.
        if (objs.Count==0)
        {
            return;
        }
        // If the cursor was elsewhere there is now one slot too many. The last slot is dropped and
        // the rest shift down by rebinding. For example, with 20 slots and index 3 sold, slot 19
        // goes and slots 3 to 18 rebind.
        if (objs.Count > UserConfigure.userZBData.ZBPai.Count)
        {
            Destroy(objs[objs.Count - 1]);
            objs.RemoveAt(objs.Count - 1);
            if ((objs.Count - 1) % 5 == 4)
            {
                moveObj();
            }
        }
        // Every slot from the cursor onward now shows the item that moved into its index.
        for (int i = currentZB; i < objs.Count; i++)
        {
            objs[i].GetComponent<EquipmentSlot>().setInfo(i);
        }
        viewKuang();
    }

    /// <summary>
    /// 设置装备列表
    /// </summary>
    public void setZBL()
    {
        // Sorting comes first, so slot indices match the order the detail panel and sale code read
        // from ZBPai.
        UserConfigure.userZBData.setZBPaiXu();
        Container.localPosition = Vector3.zero;
        currentZB = 0;
        for (int i = 0; i < objs.Count; i++)
        {
            Destroy(objs[i]);
        }
        objs.Clear();

        int n = UserConfigure.userZBData.ZBPai.Count;
        // The last row's index; e.g. 12 or 15 items give hang 2, so the down arrow stays hidden.
        hang = (n - 1) / 5;
        shang.SetActive(false);
        DownButton.SetActive(true);
        if (hang <= zhuanNum)
        {
            DownButton.SetActive(false);
        }
        if (n == 0)
        {
            EmptyHint.SetActive(true);
            return;
        }
        else
        {
            EmptyHint.SetActive(false);
        }
        // The cap stops at 15 slots; for example, 23 items create 15 now and the rest come from
        // newHang.
        if (n >= (zhuanNum + 1) * 5)
        {
            n = 15;
        }
        for (int i = 0; i < n; i++)
        {
            GameObject obj = Instantiate(ItemPrefab);
            obj.transform.parent = Container;
            obj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            // Columns sit 132 apart starting at x -264, and rows go down from y 132. For example,
            // i = 7 gives column 2 and row 1, which places the slot at (0, 0).
            obj.transform.localPosition = new Vector3(i % 5 * 132 - 264, 132 - (i / 5) * 132, 0);
            obj.GetComponent<EquipmentSlot>().setInfo(i);
            objs.Add(obj);
        }
        if (UserConfigure.userZBData.ZBPai.Count==0)
        {
            return;
        }
        viewKuang();
    }

    /// <summary>
    /// 新多出一行
    /// </summary>
    public void newHang()
    {
        int num = 5;
        int oldNum = objs.Count;
        // Only the remainder is created on the last row; for example, 15 slots and 18 items add
        // indices 15 to 17.
        if (UserConfigure.userZBData.ZBPai.Count - oldNum < 5)
        {
            num = UserConfigure.userZBData.ZBPai.Count - oldNum;
        }
        for (int i = 0; i < num; i++)
        {
            GameObject obj = Instantiate(ItemPrefab);
            obj.transform.parent = Container;
            obj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            obj.transform.localPosition = new Vector3((oldNum + i) % 5 * 132 - 264, 132 - (oldNum + i) / 5 * 132, 0);
            obj.GetComponent<EquipmentSlot>().setInfo(oldNum + i);
            // yiJianShow already added these items' prices to heJiGlod because it loops over all
            // of ZBPai. Here only the mark is applied.
            if (isYiJianShow)
            {
                for (int j = 0; j < GameInfo.yiJianMai.Length; j++)
                {
                    if (GameInfo.yiJianMai[j]==0)
                    {
                        continue;
                    }
                    Debug.Log(obj.GetComponent<EquipmentSlot>().info.ZBId.pinZhi == GameInfo.yiJianMai[j]);
                    if (obj.GetComponent<EquipmentSlot>().info.ZBId.pinZhi == GameInfo.yiJianMai[j])
                    {
                        obj.GetComponent<EquipmentSlot>().setXuanView();
                        break;
                    }
                }
            }

            objs.Add(obj);
        }    
    }

    /// <summary>
    /// 进行方向键改变指针
    /// </summary>
    public void addEventdirectionBtn(string str)
    {
        switch (str)
        {
            case "left":
                currentZB -= 1;
                // At index 0 the cursor stays put and nothing is redrawn.
                if (currentZB == -1)
                {
                    currentZB = 0;
                    return;
                }
                objs[currentZB + 1].GetComponent<EquipmentSlot>().movedKuang();
                viewKuang();
                break;
            case "right":
                currentZB += 1;
                // Moving past the last created slot creates the next row when more items exist.
                // Otherwise the cursor clamps to the last slot.
                if (currentZB == objs.Count)
                {
                    if (objs.Count < UserConfigure.userZBData.ZBPai.Count)
                    {
                        newHang();
                    }
                    else
                    {
                        currentZB = objs.Count - 1;
                        viewKuang();
                        return;
                    }
                }
                // The previous slot loses the cursor only after the target slot exists.
                objs[currentZB - 1].GetComponent<EquipmentSlot>().movedKuang();
                viewKuang();
                break;
            case "down":
                // The old slot loses the cursor before the index changes, which covers the clamp
                // path too.
                objs[currentZB].GetComponent<EquipmentSlot>().movedKuang();
                currentZB += 5;
                if (currentZB >= objs.Count)
                {
                    if (objs.Count < UserConfigure.userZBData.ZBPai.Count)
                    {
                        newHang();
                    }
                    else
                    {
                        currentZB = objs.Count - 1;
                        viewKuang();
                        return;
                    }
                }
                // The new row can be short; for example, 18 items and cursor 14 give 19, newHang
                // creates 15 to 17, and the cursor clamps to 17.
                if (currentZB >= objs.Count)
                {
                    currentZB = objs.Count - 1;
                }
                // Both scroll arrows appear only when there are more rows than zhuanNum + 1, and
                // the down arrow is hidden on the last row.
                if (hang <= zhuanNum)
                {
                    DownButton.SetActive(false);
                    shang.SetActive(false);
                }
                else
                {
                    DownButton.SetActive(true);
                    shang.SetActive(true);
                }
                if (currentZB / 5 == hang)
                {
                    DownButton.SetActive(false);
                }
                viewKuang();
                break;
            case "up":
                objs[currentZB].GetComponent<EquipmentSlot>().movedKuang();
                currentZB -= 5;
                if (currentZB < 0)
                {
                    // Already in the first row, so the move is undone and the cursor stays.
                    currentZB = currentZB + 5;
                }
                if (hang <= zhuanNum)
                {
                    DownButton.SetActive(false);
                    shang.SetActive(false);
                }
                else
                {
                    DownButton.SetActive(true);
                    shang.SetActive(true);
                }
                // The up arrow is hidden while the cursor row is still within the unscrolled rows.
                if (currentZB / 5 <= zhuanNum)
                {
                    shang.SetActive(false);
                }
                viewKuang();
                break;
        }
    }

    public void removeZBFor1Jian()
    {
        GameInfo.yiJianXuanZhongs.Clear();
        for (int i = 0; i < objs.Count; i++)
        {
            // Marked created slots include items toggled by hand with changeDuiView.
            if (objs[i].GetComponent<EquipmentSlot>().SelectedMark.activeSelf)
            {
                GameInfo.yiJianXuanZhongs.Add(objs[i].GetComponent<EquipmentSlot>().info);
            }
        }
        // Items that have no slot yet cannot carry a mark, so they are matched by pinZhi against
        // the non-zero yiJianMai entries.
        for (int i = objs.Count; i < UserConfigure.userZBData.ZBPai.Count; i++)
        {
            for (int j = 0; j < GameInfo.yiJianMai.Length; j++)
            {
                if (GameInfo.yiJianMai[j] == 0)
                {
                    continue;
                }
                if (UserConfigure.userZBData.ZBPai[i].ZBId.pinZhi == GameInfo.yiJianMai[j])
                {
                    GameInfo.yiJianXuanZhongs.Add(UserConfigure.userZBData.ZBPai[i]);
                }
            }
        }
        UserConfigure.userZBData.removeZBFor1Jian();
    }

    public int yiJianShow()
    {
        // The total is recomputed from nothing over every item in ZBPai, including items without a
        // slot yet. For example, yiJianMai {0, 2, 0, 4} counts every item whose pinZhi is 2 or 4.
        heJiGlod = 0;
        for (int i = 0; i < UserConfigure.userZBData.ZBPai.Count; i++)
        {
            for (int j = 0; j < GameInfo.yiJianMai.Length; j++)
            {
                if (GameInfo.yiJianMai[j] == 0)
                {
                    continue;
                }
                if (UserConfigure.userZBData.ZBPai[i].ZBId.pinZhi == GameInfo.yiJianMai[j])
                {

                    // Only items that already have a slot can be marked now; newHang marks the
                    // rest as it creates them.
                    if (i<objs.Count)
                    {
                        objs[i].GetComponent<EquipmentSlot>().setXuanView();
                    }
                       heJiGlod+=GameInfo.getZBJiaGe(UserConfigure.userZBData.ZBPai[i]);
                }
            }
        }
        isYiJianShow = true;
        return heJiGlod;
    }

    public int getHeJiGlod()
    {
        return heJiGlod;
    }

    /// <summary>
    /// 切换当前项的选中显示
    /// </summary>
    public int changeDuiView()
    {
        // The item's price is subtracted or added as its mark is toggled, keeping heJiGlod equal
        // to the sum shown by the marks.
        if (objs[currentZB].GetComponent<EquipmentSlot>().SelectedMark.activeSelf)
        {
            objs[currentZB].GetComponent<EquipmentSlot>().setXuanRemove();
            heJiGlod -= GameInfo.getZBJiaGe(objs[currentZB].GetComponent<EquipmentSlot>().info);
        }
        else
        {
            objs[currentZB].GetComponent<EquipmentSlot>().setXuanView();
            heJiGlod += GameInfo.getZBJiaGe(objs[currentZB].GetComponent<EquipmentSlot>().info);
        }
        return heJiGlod;
    }

    /// <summary>
    /// 移动obj
    /// </summary>
    void moveObj()
    {
        // Scrolls so that the cursor row lands zhuanNum rows from the top; e.g. row 4 moves the
        // container up 264. Rows above zhuanNum need no scroll.
        if (currentZB / 5 >= zhuanNum)
        {
            iTween.moveTo(Container.gameObject, 0.2f, 0, new Vector3(0, (currentZB / 5 - zhuanNum) * 132, 0));
        }
    }

    /// <summary>
    /// 不显示指针方块
    /// </summary>
    public void removeKuang()
    {
        // The guard lets DangPuPage call this with an empty list.
        if (objs.Count > 0)
        {
            objs[currentZB].GetComponent<EquipmentSlot>().movedKuang();
        }
    }

    /// <summary>
    /// 显示方块
    /// </summary>
    public void viewKuang()
    {
        // There is no guard for an empty objs; setZBL and removeOne return before reaching this
        // when there are no slots.
        objs[currentZB].GetComponent<EquipmentSlot>().viewKuang();
        if (currentZB / 5 >= zhuanNum)
        {
            moveObj();
        }
    }




	void Update () {
	
	}
}
