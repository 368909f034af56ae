/*
 * Shows one of four potion tiers at a time, with its name, description and the player's stock from
 * GameInfo.userGameInfo. Up and down step currentNum between 0 and 3, slide the yaoPins strip 200
 * units per tier and hide the arrow at either end. currentYaoNum caches the stock of the selected
 * tier; changeYaoInfo has to be called after any stock change to refresh it and the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class HuiFuYaoPin : MonoBehaviour {
    public GameObject yaoPins;
    public GameObject up;
    public GameObject down;
    public Text jianJie;
    public Text nameText;
    /// <summary>
    /// Indexed by currentNum, as names is; both hold four entries for tiers 0 to 3.
    /// </summary>
    private string[] jianJies = new string[]{
        "恢复武将20%血量","恢复武将30%血量","恢复武将50%血量","恢复武将100%血量"
    };
    private string[] names = new string[]{
        "凝血丹","活络丹","大还丹","九转还魂丹"
    };
    public GameObject kuang;
    public Text num;
    private int currentNum;
    /// <summary>
    /// HuiFuPage reads this to decide between using a potion and opening the purchase panel.
    /// </summary>
    public int currentYaoNum;
	// Use this for initialization
	void Start () {
        liKai();
	}

    /// <summary>
    /// Past either end the index is restored and the view is left unchanged.
    /// </summary>
    public void addEventdirectionBtn(string str) {
        switch (str)
        {
            case "up":
                currentNum--;
                if (currentNum == -1)
                {
                    currentNum = 0;
                    return;
                }
                setYaoPinInfo();
                break;
            case "down":
                currentNum++;
                if (currentNum == 4)
                {
                    currentNum = 3;
                    return;
                }
                setYaoPinInfo();
                break;
        }
    }

    void setYaoPinInfo()
    {
        jianJie.text = jianJies[currentNum];
        nameText.text = names[currentNum];
        changeYaoInfo();
        up.SetActive(true);
        down.SetActive(true);
        if (currentNum == 0)
        {
            up.SetActive(false);
        }
        if (currentNum == 3)
        {
            down.SetActive(false);
        }
        // The strip's target y is 200 per tier, so tier 3 gives 600.
        iTween.moveTo(yaoPins, 0.2f, 0f, new Vector3(0, 200 * currentNum, 0));
    }

    public void changeYaoInfo()
    {
        // Tiers 0 to 3 map to yao1 to yao4, the same fields that HuiFuHero.useYaoPin decrements.
        switch (currentNum) {
            case 0:
                num.text = "X" + GameInfo.userGameInfo.yao1;
                currentYaoNum = GameInfo.userGameInfo.yao1;
                break;
            case 1:
                num.text = "X" + GameInfo.userGameInfo.yao2;
                currentYaoNum = GameInfo.userGameInfo.yao2;
                break;
            case 2:
                num.text = "X" + GameInfo.userGameInfo.yao3;
                currentYaoNum = GameInfo.userGameInfo.yao3;
                break;
            case 3:
                num.text = "X" + GameInfo.userGameInfo.yao4;
                currentYaoNum = GameInfo.userGameInfo.yao4;
                break;
        }
    }

    /// <summary>
    /// This also refreshes the tier display, so Start uses it to fill the view at tier 0 with no
    /// frame.
    /// </summary>
    public void liKai() {
        kuang.SetActive(false);
        setYaoPinInfo();
    }

    public void xuanZhong()
    {
        kuang.SetActive(true);
    }

    public int getNum() {
        return currentNum;
    }
	// Update is called once per frame
	void Update () {
	
	}
}
