/*
 * Confirm dialog for selling a single item. setInfo stores the item, resets Selector to choice 0,
 * caches the price in MCJG, and fills in the texts. addEventEnterBtn reads Selector's choice: 0
 * pays MCJG gold, removes the item from userZBData and re-sorts the list, while any other choice
 * plays the cancel sound. In both cases the dialog then hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 二次确认出售
/// </summary>
public class DangPuECQR : MonoBehaviour {

    public Text PromptText;
    public Text viewGold;
    public BtnChangeTool Selector;
    public AudioSource SellSound;
    public AudioSource CancelSound;

    int MCJG;
    UserZBInfo thisInfo;

    void Start()
    {
        
    }

    void Awake()
    {
        // Replaces any inspector value with the AudioSource on the scene object named "UIMusicOK".
        CancelSound = GameObject.Find("UIMusicOK").GetComponent<AudioSource>();
    }

    public void setInfo(UserZBInfo info)
    {
        thisInfo = info;
        Selector.setCurrentNum(0);
        // The price is computed once here, and the same MCJG value is both displayed and paid on
        // confirm.
        MCJG = GameInfo.getZBJiaGe(info);
        PromptText.text = "确认出售" + GameInfo.ziColor(info.ZBId.name + "  LV." + info.dengJi,info.ZBId.pinZhi);
        viewGold.text = "确认（" + MCJG + "金币）";
    }

    public void addEventdirectionBtn(string str)
    {
        Selector.addEventdirectionBtn(str);
    }

    public void addEventEnterBtn()
    {
        int num = Selector.addEventEnterBtn();
        if (num==0)
        {
            SellSound.Play();
            GameInfo.setGlod(MCJG);
            UserConfigure.userZBData.removeZB(thisInfo);
            // The list is re-sorted straight after removal, before DangPuPage.removeOneZB rebinds
            // the grid slots to ZBPai by index.
            UserConfigure.userZBData.setZBPaiXu();
        
        }
        else
        {
            CancelSound.Play();
        }
        gameObject.SetActive(false);
    }



    void Update()
    {

    }
}
