/*
 * Fills one draw card from a table result and returns the id of the hero it shows, if any.
 * ChouJiangCDJJM reads that id, plus hasHero and yuanBaoNum, to run the hero show and credit
 * duplicates.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChouJiangDJTY : MonoBehaviour {
	public Image FrameImage;
	public Image pinZhi;
	public Image IconImage;
	public Text ietmName;
	public TouXiang touXiang;
	/// <summary>
	/// Set together with yuanBaoNum only for type 4 results; yuanBaoNum holds the hero's jiaZhi,
	/// the amount a duplicate is worth.
	/// </summary>
	public bool hasHero;
	public int yuanBaoNum;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Returns the hero id for types 3 and 4, and 0 for items, equipment and any other type. For
	/// draw type 3, items and equipment are not granted here, since shiLianChouPanDuan already
	/// granted them.
	/// </summary>
	public int setType(ChouJiangInfo info,int type)
	{
		string kuang=string.Empty;
		string pinZhiKuang=string.Empty;
		string touXiangPath=string.Empty;
		string ziName=string.Empty;
		if(info.itemType==1)
		{
			ItemInfo iteminfo=GameConfigure.itemData.getItemInfoForID(info.itemId);
			// For a quantity of 5 the name reads "name X5", coloured by the item's quality.
			ziName=GameInfo.ziColor(iteminfo.name+"X"+info.shuLiang,iteminfo.pinZhi);
			touXiang.loadIconInfo(iteminfo);
			ietmName.text=ziName;
			if(type!=3)
			{
				GameInfo.setItem(iteminfo,info.shuLiang);
			}
			return 0;
		}
		else if(info.itemType==2)
		{
			ZhuangBeiInfo zhuangbeiInfo=GameConfigure.zhuangBeiData.getZBInfoForID(info.itemId);
			ziName=GameInfo.ziColor(zhuangbeiInfo.name,zhuangbeiInfo.pinZhi);
			ietmName.text=ziName;

			if(type!=3)
			{
				GameInfo.setZhuangBei(zhuangbeiInfo);
			}
			touXiang.loadIconInfo(zhuangbeiInfo);
			return 0;
		}
		else if(info.itemType==3)
		{
			HeroInfo heroInfo=GameConfigure.heroData.getHeroInfoForID(info.itemId);
			ziName=GameInfo.ziColor(heroInfo.name,heroInfo.pinZhi);
			pinZhiKuang=PathAllStatic.pinZhiKuang2+heroInfo.pinZhi;
			kuang=PathAllStatic.zhuangBeiKuang+heroInfo.pinZhi;
			touXiangPath=PathAllStatic.hero+heroInfo.touXiang;

	
			UserHeroInfo uHeroInfo=GameInfo.setHero(heroInfo);
			touXiang.loadIconInfo(uHeroInfo);
			ietmName.text=ziName;
				return heroInfo.id;
		}
		else if(info.itemType==4)
		{
			HeroInfo heroInfo=GameConfigure.heroData.getHeroInfoForID(info.itemId);
			// Duplicates use quality 5 for the name colour and both frames, and load the yuanBao
			// icon instead of the hero portrait.
			ziName=GameInfo.ziColor("元宝+"+heroInfo.jiaZhi,5);
			pinZhiKuang=PathAllStatic.pinZhiKuang2+5;
			kuang=PathAllStatic.zhuangBeiKuang+5;
			touXiangPath="UI/otherPic/元宝";
			yuanBaoNum=heroInfo.jiaZhi;
			hasHero=true;
			LoadPic.loadPic(FrameImage,kuang);
			LoadPic.loadPic(pinZhi,pinZhiKuang);
			LoadPic.loadPic(IconImage,touXiangPath);
			ietmName.text=ziName;
			return heroInfo.id;
		}

		return 0;
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
