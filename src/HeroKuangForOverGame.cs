/*
 * Fills one reward slot on the end-of-battle screen and also grants what it shows. Each setInfo
 * overload loads a frame, quality border and picture through LoadPic, writes a name or level and a
 * count, then calls the matching GameInfo method so the player receives the hero experience, item,
 * equipment or hero.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroKuangForOverGame : MonoBehaviour {

    public Image diTu;
    public Image pinZhi;
    public Image tu;
    public Text ietmName;
    public Slider hp;
    public Text exp;
    public Text num;

	// Use this for initialization
	void Start () {
	
	}

    public void setInfo(UserHeroInfo userInfo, int num)
    {
        exp.text = "exp+"+ num;
        // GameInfo.setExp runs before the slider is read, so the bar shows the experience and
        // level as this grant leaves them, against that level's exp requirement.
        GameInfo.setExp(userInfo,num);
        LoadPic.loadPic(pinZhi, PathAllStatic.touXiang + userInfo.hero.pinZhi+"k");
        LoadPic.loadPic(diTu, PathAllStatic.touXiang + "di");
        LoadPic.loadPic(this.tu, PathAllStatic.hero + userInfo.hero.touXiang);
        hp.value = (userInfo.exp*1.0f)/(GameConfigure.levelData.getLevelInfoForID(userInfo.dengJi).exp*1.0f);
        ietmName.text = string.Empty + userInfo.dengJi;
    }

    public void setInfo(ItemInfo itemInfo,int _num)
    {
        LoadPic.loadPic(diTu, PathAllStatic.zhuangBeiKuang + itemInfo.pinZhi);
        LoadPic.loadPic(pinZhi, PathAllStatic.pinZhiKuang2+ itemInfo.pinZhi);
        LoadPic.loadPic(tu, PathAllStatic.itemPic + itemInfo.tieTu);
        ietmName.text = GameInfo.ziColor(itemInfo.name, itemInfo.pinZhi);

        // A count of 1 leaves the label blank; any other value shows as "X" and the number, e.g.
        // "X3".
        if (_num != 1)
        {
            num.text = "X"+_num;
        }
        else{
            num.text = string.Empty;
        }

        GameInfo.setItem(itemInfo, _num);
    }

    public void setInfo(ZhuangBeiInfo zbInfo ,int _num)
    {
        LoadPic.loadPic(diTu, PathAllStatic.zhuangBeiKuang + zbInfo.pinZhi);
        LoadPic.loadPic(pinZhi, PathAllStatic.pinZhiKuang2 + zbInfo.pinZhi);
        LoadPic.loadPic(tu, PathAllStatic.zbPic + zbInfo.tieTu);
        ietmName.text = GameInfo.ziColor(zbInfo.name, zbInfo.pinZhi);

        if (_num != 1)
        {
            num.text = "X" + _num;
        }
        else
        {
            num.text = string.Empty;
        }

        // Equipment is granted one piece per call, so _num 3 calls setZhuangBei three times, while
        // items pass their count to setItem once.
        for(int i=0;i<_num;i++){
           GameInfo.setZhuangBei(zbInfo);
        }
    }

    public void setInfo(HeroInfo heroInfo, int _num)
    {
        num.text = string.Empty;
        
        // A hero not yet owned is shown and granted; an owned one becomes yuanBao worth
        // heroInfo.jiaZhi, drawn with quality 5 frames.
        if (UserConfigure.userHeroData.getUserHeroInfoForHero(heroInfo.id) == null)
        {
            LoadPic.loadPic(diTu, PathAllStatic.zhuangBeiKuang + heroInfo.pinZhi);
            LoadPic.loadPic(pinZhi, PathAllStatic.pinZhiKuang2 + heroInfo.pinZhi);
            LoadPic.loadPic(tu, PathAllStatic.hero + heroInfo.tieTu);
            ietmName.text = GameInfo.ziColor(heroInfo.name, heroInfo.pinZhi);
            GameInfo.setHero(heroInfo);
        }
        else{
            LoadPic.loadPic(diTu, PathAllStatic.zhuangBeiKuang+5);
            LoadPic.loadPic(pinZhi, PathAllStatic.pinZhiKuang2+5);
            LoadPic.loadPic(tu, "UI/otherPic/元宝");
            ietmName.text = GameInfo.ziColor("元宝+" + heroInfo.jiaZhi, 5);
            GameInfo.userGameInfo.yuanBao += heroInfo.jiaZhi;
        }

    }

	void Update () {
	
	}
}
