/*
 * Runs the equipment page over three rows in currentHang: 0 selects a hero through rwdb, 1 is the
 * action buttons in btns, and 2 is the item grid in zbxs, with zbbw showing the highlighted item's
 * slot. A hero's gear is the four-entry string array zb, where slot buWei 1 to 4 maps to entries 0
 * to 3 and "0" means empty. Each item stores its wearer's hero id in jueSe. Equipping and
 * unequipping update both sides, re-sort the item lists and redraw the grid and the hero display.
 */
using UnityEngine;
using LitJson;
public class ZhuangBeiPage : MonoBehaviour
{
    private Transform UICamera;
    public ZhuangBeiRWDB rwdb;
    public ZhuangBeiRWXS rwxs;
    public BtnChangeTool btns;
    public ZhuangBeiZBXS zbxs;
    public ZhuangBeiZBBW zbbw;
    public AudioSource btnQueDing;
    public AudioSource zbQueDing;
    public GameObject huang;
    private GameObject obj;
    /// <summary>
    /// Index into heroPai of the hero being edited, copied from rwdb whenever the hero selection
    /// changes.
    /// </summary>
    public int currentHero;
    /// <summary>
    /// Focused row: 0 for the hero, 1 for the buttons, 2 for the item grid.
    /// </summary>
    int currentHang;

    void Start()
    {
        UserConfigure.userHeroData.setHeroPaiXu();
        UICamera = GameObject.Find("UICamera").transform;
        // Replaces whatever btnQueDing held with the scene's UIMusicOK source.
        btnQueDing = GameObject.Find("UIMusicOK").GetComponent<AudioSource>();
        GameInfo.isTanHaos[1] = false;
        setInfo();
    }
    void OnDisable()
    {
    }
    public void setInfo()
    {
        btns.kuang.SetActive(false);
        rwdb.setInfo();
        setHero();
        ZBXSShuaXin();
        // ZBXSShuaXin may have shown zbbw, so it is hidden again here, because focus does not
        // start on the grid.
        this.zbxs.removeKuang();
        zbbw.gameObject.SetActive(false);
        btnAble();
    }
    public void ZBXSShuaXin()
    {
        zbxs.setInfo();

        if (UserConfigure.userZBData.ZBPai.Count == 0)
        {
            zbbw.gameObject.SetActive(false);
        }
        else
        {

        zbbw.gameObject.SetActive(true);
            // The slot panel follows the item under the grid cursor.
            zbbw.setInfo(UserConfigure.userZBData.ZBPai[zbxs.currentZB].ZBId.buWei);
        }
    }
    public void addEventdirectionBtn(string str)
    {
        switch (str)
        {
            case "left":
                if (currentHang == 0)
                {
                    // A result of -1 from rwdb leaves the hero, model and buttons unchanged.
                    if (rwdb.addEventdirectionBtn(str) != -1)
                    {
                        currentHero = rwdb.currentHero;
                        setHero();
                        btnAble();
                    }
                }
                else if (currentHang == 1)
                {
                    // With both buttons disabled there is nowhere to move. Otherwise a move that
                    // lands on a disabled button repeats leftward, and landing on button 0 turns
                    // right instead.
                    if (!btns.btns[0].GetComponent<UnityEngine.UI.Button>().interactable && !btns.btns[1].GetComponent<UnityEngine.UI.Button>().interactable)
                    {
                        return;
                    }
                    else
                    {
                        btns.addEventdirectionBtn(str);
                        if (!btns.btns[btns.currentNum].GetComponent<UnityEngine.UI.Button>().interactable)
                        {
                            if (btns.currentNum != 0)
                            {
                                addEventdirectionBtn(str);
                            }
                            else
                            {
                                addEventdirectionBtn("right");
                            }
                        }
                    }
                }
                else if (currentHang == 2)
                {
                    zbxs.addEventdirectionBtn(str);
                    zbbw.setInfo(UserConfigure.userZBData.ZBPai[zbxs.currentZB].ZBId.buWei);
                }
                break;
            case "right":
                if (currentHang == 0)
                {
                    if (rwdb.addEventdirectionBtn(str) != -1)
                    {
                        currentHero = rwdb.currentHero;
                        setHero();
                        btnAble();
                    }
                }
                else if (currentHang == 1)
                {
                    btns.addEventdirectionBtn(str);
                    // A move to the right that lands on a disabled button repeats in the same
                    // direction.
                    if (!btns.btns[btns.currentNum].GetComponent<UnityEngine.UI.Button>().interactable)
                    {
                        addEventdirectionBtn(str);
                    }
                }
                else if (currentHang == 2)
                {
                    zbxs.addEventdirectionBtn(str);
                    zbbw.setInfo(UserConfigure.userZBData.ZBPai[zbxs.currentZB].ZBId.buWei);
                }
                break;
            case "up":
                if (currentHang == 0)
                {
                }
                else if (zbxs.currentZB / 5 == 0 && currentHang == 2)
                {
                    currentHang = 1;
                    zbxs.removeKuang();
                    zbbw.gameObject.SetActive(false);
                    btns.kuang.SetActive(true);
                    btnAble();
                }
                else if (currentHang == 1)
                {
                    btns.kuang.SetActive(false);
                    currentHang = 0;
                    huang.SetActive(true);
                }
                else
                {
                    zbxs.addEventdirectionBtn(str);
                    zbbw.setInfo(UserConfigure.userZBData.ZBPai[zbxs.currentZB].ZBId.buWei);
                }
                break;
            case "down":
                if (currentHang == 0)
                {
                    currentHang = 1;
                    huang.SetActive(false);
                    btns.kuang.SetActive(true);
                    btnAble();
                }
                else if (currentHang == 1)
                {
                    // The grid cannot take focus while the item list is empty.
                    if (UserConfigure.userZBData.ZBPai.Count == 0)
                    {
                        return;
                    }
                    currentHang = 2;
                    btns.kuang.SetActive(false);
                    zbxs.viewKuang();
                    zbbw.gameObject.SetActive(true);
                }
                else
                {
                    zbxs.addEventdirectionBtn(str);
                    zbbw.setInfo(UserConfigure.userZBData.ZBPai[zbxs.currentZB].ZBId.buWei);
                }
                break;
        }
    }
    void btnAble()
    {
        bool isAble = false;
        // Button 1 (unequip) is enabled only if the hero wears at least one item, and button 0
        // (equip) only if any items exist.
        for (int i = 0; i < 4; i++)
        {
            if (UserConfigure.userHeroData.heroPai[currentHero].zb[i] != "0")
            {
                isAble = true;
                break;
            }
        }
        if (!isAble)
        {
            btns.btns[1].GetComponent<UnityEngine.UI.Button>().interactable = false;
        }
        else
        {
            btns.btns[1].GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        if (UserConfigure.userZBData.ZBPai.Count == 0)
        {
            btns.btns[0].GetComponent<UnityEngine.UI.Button>().interactable = false;
        }
        else
        {
            btns.btns[0].GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        // The cursor moves to the first enabled button; if none is enabled it stays where it was.
        for (int i = 0; i < btns.btns.Length; i++)
        {
            if (btns.btns[i].GetComponent<UnityEngine.UI.Button>().interactable)
            {
                btns.setCurrentNum(i);
                break;
            }
        }
    }
    public int addEventEnterBtn()
    {
        if (currentHang == 1)
        {
            btnQueDing.Play();
            // The button result is read for each case: 2 destroys the hero model and returns -1, 1
            // unequips everything, and 0 unequips and then equips.
            if (btns.addEventEnterBtn() == 2)
            {
                Destroy(obj);
                return -1;
            }
            UserHeroInfo heroInfo;
            if (btns.addEventEnterBtn() == 1)
            {
                heroInfo = UserConfigure.userHeroData.heroPai[currentHero];
                xieXiaZB(UserConfigure.userHeroData.heroPai[currentHero]);
                ZBXSShuaXin();
                changeZBPic(heroInfo);
                zbxs.removeKuang();
                zbbw.gameObject.SetActive(false);
                GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "装备卸下");
            }
            if (btns.addEventEnterBtn() == 0)
            {
                heroInfo = UserConfigure.userHeroData.heroPai[currentHero];
                xieXiaZB(heroInfo);
                bool Done = false;
                // For each slot 1 to 4 the hero takes the first item in ZBPai with that buWei, so
                // ZBPai's order, just re-sorted by xieXiaZB, decides which item is picked.
                for (int i = 1; i < 5; i++)
                {
                    for (int j = 0; j < UserConfigure.userZBData.ZBPai.Count; j++)
                    {
                        if (UserConfigure.userZBData.ZBPai[j].ZBId.buWei == i)
                        {
                            UserConfigure.userZBData.ZBPai[j].jueSe = heroInfo.hero.id;
                            heroInfo.zb[i - 1] = UserConfigure.userZBData.ZBPai[j].id + "";
                            Done = true;
                            break;
                        }
                    }
                }
                if (Done)
                {
                    GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "穿戴成功");
                }
                // Both sorts run before the grid and the hero display are redrawn, so the redraw
                // sees the new wearers.
                UserConfigure.userZBData.setShenZBPaiXu();
                UserConfigure.userZBData.setZBPaiXu();
                ZBXSShuaXin();
                changeZBPic(heroInfo);
                zbxs.removeKuang();
                zbbw.gameObject.SetActive(false);
            }
            btnAble();
        }
        if (currentHang == 2)
        {
            zbQueDing.Play();
            UserZBInfo userZBInfo;
            // Enter on the grid puts the highlighted item into its slot. Any item already in that
            // slot gets jueSe 0 before the slot entry is overwritten.
            UserHeroInfo heroInfo = UserConfigure.userHeroData.heroPai[currentHero];
            userZBInfo = UserConfigure.userZBData.ZBPai[zbxs.currentZB];
            userZBInfo.jueSe = heroInfo.hero.id;
            if (heroInfo.zb[userZBInfo.ZBId.buWei - 1] != "0")
            {
                UserZBInfo oldUserZBInfo = UserConfigure.userZBData.getUserZBInfoForID(int.Parse(heroInfo.zb[userZBInfo.ZBId.buWei - 1]));
                oldUserZBInfo.jueSe = 0;
            }
            heroInfo.zb[userZBInfo.ZBId.buWei - 1] = userZBInfo.id + "";
            UserConfigure.userZBData.setShenZBPaiXu();
            UserConfigure.userZBData.setZBPaiXu();
            ZBXSShuaXin();
            changeZBPic(heroInfo);
            // If the item list is now empty, focus moves up out of the grid.
            if (UserConfigure.userZBData.ZBPai.Count == 0)
            {
                addEventdirectionBtn("up");
            }
        }
        return 0;
    }
    public void xieXiaZB(UserHeroInfo heroInfo)
    {
        // Every item worn in the four slots is released with jueSe 0, then the slot is set to "0",
        // and both item lists are re-sorted.
        for (int i = 0; i < 4; i++)
        {
            if (heroInfo.zb[i] != "0")
            {
                UserZBInfo userZBInfo = UserConfigure.userZBData.getUserZBInfoForID(int.Parse(heroInfo.zb[i]));
                userZBInfo.jueSe = 0;
            }
            heroInfo.zb[i] = "0";
        }
        UserConfigure.userZBData.setZBPaiXu();
        UserConfigure.userZBData.setShenZBPaiXu();
    }
    public int addEscEnterBtn()
    {
        // Esc also removes the hero model and returns -1, the same value the exit button gives.
        Destroy(obj);
        return -1;
    }
    public void setHero()
    {
        // The previous model is destroyed first, so only one hero model sits under the UI camera
        // at a time.
        Destroy(obj);
        UserHeroInfo heroInfo = UserConfigure.userHeroData.heroPai[currentHero];
        // The prefab path is PathAllStatic.hero followed by the hero's tieTu. The model is placed
        // at a fixed local position and scale and turned 180 degrees about Y.
        obj = Instantiate(Resources.Load(PathAllStatic.hero + heroInfo.hero.tieTu, typeof(GameObject)) as GameObject);
        obj.transform.parent = UICamera;
        obj.transform.localPosition = new Vector3(-6, -4.5f, 2);
        obj.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        changeZBPic(heroInfo);
    }
    public void changeZBPic( UserHeroInfo heroInfo )
    {
        rwxs.setInfo(heroInfo);
    }
    void Update()
    {
    }
}
