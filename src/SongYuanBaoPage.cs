/*
 * A page with a row of buttons and a second row shown by retKuang. Enter on button 0 or 1 of the
 * first row shows a splash ad or an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class SongYuanBaoPage : MonoBehaviour {
    public BtnChangeTool btns;
    public GameObject retKuang;
    /// <summary>
    /// 0 means the button row has focus, 1 means the retKuang row; left and right only act on row
    /// 0.
    /// </summary>
    int hang;
	void Start () {
        retKuang.SetActive(false);
        hang = 0;
	}
    public void addEventdirectionBtn(string str)
    {
        switch (str)
        {
            case "left":
                if(hang == 0)
                btns.addEventdirectionBtn(str);
                break;
            case "right":
                if (hang == 0)
                    btns.addEventdirectionBtn(str);
                break;
            case "up":
                if (hang != 0)
                {
                    hang = 0;
                    btns.kuang.SetActive(true);
                    retKuang.SetActive(false);
                }
                break;
            case "down":
                if (hang == 0)
                {
                    hang = 1;
                    btns.kuang.SetActive(false);
                    retKuang.SetActive(true);
                }
                break;
        }
    }
    /// <summary>
    /// Returns -1 on row 1 and 0 otherwise; button indices other than 0 and 1 do nothing.
    /// </summary>
    public int addEventEnterBtn()
    {
        if(hang==0)
        {
            int num= btns.addEventEnterBtn();
            if(num==0)
                IGamePay._user.ADSplash();
            if (num == 1)
                IGamePay._user.ADViewInterstitial();
        }
        else
        {
            return -1;
        }
        
        return 0;
    }
    /// <summary>
    /// Esc makes no change here and always returns -1.
    /// </summary>
    public int addEscEnterBtn()
    {
        return -1;
    }
    void Update () {
	
	}
}
