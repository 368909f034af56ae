/*
 * Binds one candidate card to heroPai[thisNum] and compares it with the hero in team slot
 * duiBiNum. It fills in the name, the portrait and a colour-coded quality label, shows zhen when
 * the hero is on the team, and lights up or down arrows for level and quality.
 */
using UnityEngine;
public class ZhenRongHero : MonoBehaviour 
{
    public UnityEngine.UI.Text name;
    public UnityEngine.UI.Text pinzhi;
    public GameObject[] lvJianTou;//升级下标
    public GameObject[] PZJianTou;//升星下标
    public TouXiang touXiang;
    public UserHeroInfo info;
    public GameObject zhen;
	// Use this for initialization
	void Start () 
    {
	
	}
    public void setInfo(int thisNum, int duiBiNum)
    {
        info = UserConfigure.userHeroData.heroPai[thisNum];
        // All four arrows are reset first, because xuanHouChongPai re-binds cards in place and old
        // arrows would otherwise stay lit.
        lvJianTou[0].SetActive(false);
        PZJianTou[0].SetActive(false);
        lvJianTou[1].SetActive(false);
        PZJianTou[1].SetActive(false);        
        name.text = info.hero.name;
        touXiang.loadIconInfo(info);
        string pin = string.Empty;
        // A quality outside 1 to 5 leaves the label empty.
        switch (info.hero.pinZhi)
        {
            case 1:
                pin = "品质：<color=#ffffff>白</color>";
                break;
            case 2:
                pin = "品质：<color=#33e243>绿</color>";
                break;
            case 3:
                pin = "品质：<color=#4334ff>蓝</color>";
                break;
            case 4:
                pin = "品质：<color=#ca12ff>紫</color>";
                break;
            case 5:
                pin = "品质：<color=#ffb634>橙</color>";
                break;
        }
        pinzhi.text = pin;
        if (thisNum < GameInfo.heros.Count)
        {
            zhen.SetActive(true);
        }
        else
        {
            zhen.SetActive(false);
        }
        // An empty slot has no hero to compare with, so both up arrows show and the method
        // returns.
        if (duiBiNum >= GameInfo.heros.Count)
        {
            lvJianTou[0].SetActive(true);
            PZJianTou[0].SetActive(true);
            return;
        }
        else
        {
            UserHeroInfo heroInfo = UserConfigure.userHeroData.heroPai[duiBiNum];
            // Index 0 marks higher and index 1 lower than the slot's hero; equal values leave both
            // hidden.
            if (info.dengJi > heroInfo.dengJi)
            {
                lvJianTou[0].SetActive(true);

            }
            else if (info.dengJi < heroInfo.dengJi)
            {
                lvJianTou[1].SetActive(true);
            }
            if (info.hero.pinZhi > heroInfo.hero.pinZhi)
            {
                PZJianTou[0].SetActive(true);
            }
            else if (info.hero.pinZhi < heroInfo.hero.pinZhi)
            {
                PZJianTou[1].SetActive(true);
            }
        }
    }
	// Update is called once per frame
	void Update () 
    {
	
	}
}
