/*
 * Drives the battle result panel. setInfo shows a win: it pays gold and experience scaled by a
 * multiplier, fills a slot per team hero, then rolls a random number of drops that setItem picks
 * from weighted ranges. setInfo2 shows a loss with zero rewards. Filling a slot also grants its
 * reward.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class WinPage : MonoBehaviour {

    public Text glod;
    public Text exp;
    public Text lv;
    public HeroKuangForOverGame[] heroInfo;
    public HeroKuangForOverGame[] itemInfo;
    public GameObject Lose;
    public GameObject shengJi;

    private DropInfo info;

    private int beiShuNum;
    public GameObject winBtn;

    public BtnChangeTool lostBtns;
    public Text daoTui;
    public bool isWin;
    public AudioSource shengLi;

    private List<string> itemId = new List<string>();
	// Use this for initialization
	void Start () {
	
	}

    public void setInfo(int beiNum, int dropNum, DropInfo dropInfo)
    {
        itemId.Clear();
        Lose.SetActive(false);
        shengLi.Play();
        beiShuNum = beiNum;
        for (int i = 0; i < heroInfo.Length;i++)
        {
            this.heroInfo[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < itemInfo.Length; i++)
        {
            this.itemInfo[i].gameObject.SetActive(false);
        }

        isWin = true;
        info = dropInfo;
        // Gold and experience are multiplied by beiNum, e.g. glod 50 with beiNum 3 shows and
        // grants 150.
        glod.text = string.Empty + info.glod*beiNum;
        exp.text = string.Empty + info.exp*beiNum;
        GameInfo.setGlod(info.glod * beiNum);
        int isLv = GameInfo.setExp(info.exp * beiNum);
        if (isLv == 1)
        {
            shengJi.SetActive(true);
        }
        lv.text = "LV." + GameInfo.userGameInfo.lv;

        // Slots are indexed by team position, so heroInfo needs at least as many entries as
        // GameInfo.heros.
        for (int i = 0; i<GameInfo.heros.Count; i++ )
        {
            UserHeroInfo userInfo = UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]);
            this.heroInfo[i].gameObject.SetActive(true);
            this.heroInfo[i].setInfo(userInfo,info.exp*beiNum);
          
        }
        int dropTrue = 0;
        // Integer Random.Range excludes its upper bound, so with dropNum 1 and 4 items the drop
        // count is 1, 2 or 3; the cap is the smaller of the list size and 6.
        if (info.itemID.Count < 6)
        {
            dropTrue = Random.Range(dropNum, info.itemID.Count);
        }
        else
        {
            dropTrue = Random.Range(dropNum, 6);
        }
        for (int i = 0; i < dropTrue; i++)
        {
            this.setItem(i);
        }
        winBtn.SetActive(true);
    }

    public void setItem(int kuangNum)
    {
        // The roll is matched against inclusive low and high pairs in quanzhong, and the first
        // match picks the itemID entry at that index; e.g. ranges 0 to 59999 and 60000 to 99999
        // with roll 70000 pick the second. Entries hold id, count and kind.
        int suiJi = Random.Range(0, 100000);
        string[] item = null;
        for (int i = 0; i < info.quanzhong.Count; i++)
        {
            if (suiJi >= int.Parse(info.quanzhong[i][0]) && suiJi <= int.Parse(info.quanzhong[i][1]))
            {
                item = info.itemID[i];
                break;
            }

        }
        itemId.Add(item[0]);
        itemInfo[kuangNum].gameObject.SetActive(true);
       if (item[2] == "1")
       {
            // Only items multiply their own count; equipment and heroes receive the multiplier
            // itself as the count.
            itemInfo[kuangNum].setInfo(GameConfigure.itemData.getItemInfoForID(int.Parse(item[0])), int.Parse(item[1]) * beiShuNum);
        }
        if (item[2] == "2")
        {
            itemInfo[kuangNum].setInfo(GameConfigure.zhuangBeiData.getZBInfoForID(int.Parse(item[0])), beiShuNum);
        }
        if (item[2] == "3")
        {
            itemInfo[kuangNum].setInfo(GameConfigure.heroData.getHeroInfoForID(int.Parse(item[0])), beiShuNum);
        }
    }

    public  int addEventEnterBtn()
    {
        return lostBtns.addEventEnterBtn();
    }

    public void setInfo2()
    {
        itemId.Clear();
        Lose.SetActive(true);
        isWin = false;
        for (int i = 0; i < heroInfo.Length; i++)
        {
            this.heroInfo[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < itemInfo.Length; i++)
        {
            this.itemInfo[i].gameObject.SetActive(false);
        }
        glod.text = string.Empty + 0;
        exp.text = string.Empty + 0;
       
        lv.text = "LV." + GameInfo.userGameInfo.lv;
        winBtn.SetActive(false);
        SceneInfo now = GameConfigure.sceneData.getSceneInfoForID(GameInfo.userGameInfo.currentMap);
        SceneInfo sw = GameConfigure.sceneData.getSceneInfoForID(now.siwang);
        // The label uses the guan of the scene named by the current scene's siwang field.
        daoTui.text ="倒退至"+ sw.guan;
        lostBtns.setCurrentNum(0);

        for (int i = 0; i < GameInfo.heros.Count; i++)
        {
            UserHeroInfo userInfo = UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]);
            this.heroInfo[i].gameObject.SetActive(true);
            // A loss still fills each hero slot, passing 0 experience.
            this.heroInfo[i].setInfo(userInfo,0);
        }
    }
	void Update () {
	
	}
}
