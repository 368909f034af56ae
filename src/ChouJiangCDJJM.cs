/*
 * Runs the reveal for one draw type. setInfo first clears the previous cards. Types 1 and 2 then
 * deal one card, while type 3 rolls all ten results up front in shiLianChouPanDuan and deals them
 * one by one. Each card is filled by ChouJiangDJTY.setType, and the hero id it returns starts
 * chouZhong's model show, which lengthens heroViewTime and so delays the next card. When the last
 * card lands, ViewOver shows ButtonBar. Only then can Enter repeat the draw, either charging at
 * once or opening a quick-buy popup that is held in ksBuy.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class ChouJiangCDJJM : MonoBehaviour {
	public Transform djView;
	public List<ChouJiangDJTY> ItemViews=new List<ChouJiangDJTY>();
	public BtnChangeTool ButtonBar;
	public Text PriceText;
	public List<ChouJiangInfo> slcInfo=new List<ChouJiangInfo>();
	public GameObject oneOr10Img;
	public Text yuanBaoJiaGe;
	public GameObject ItemPrefab;
	/// <summary>
	/// Delay in seconds added before the next step: reset to 0 for each card and set to 2 by
	/// chouZhong when a hero is shown, so the next Invoke waits 0.5s or 2.5s.
	/// </summary>
	public float heroViewTime;
	string tanKZ=string.Empty;
	public GameObject czHero;
	public Text heroName;
	public Image pinZhiZhang;
	Transform UICamera;
	GameObject hero;
	GameObject heroEffect;
	public GameObject ksBuy;
	/// <summary>
	/// Index of the card being dealt in a ten draw; chouZhong also uses it to index ItemViews,
	/// which lines up because the card is added before this count moves on.
	/// </summary>
	public int currentSL=0;
	int type=0;
	public GameObject yuanBaoTu;
	public GameObject glodTu;
	public GameObject RareHeroBadge;
	/// <summary>
	/// The draw method handed to the quick-buy popup when currency runs short.
	/// </summary>
	System.Action buyOver;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Resets the screen and starts a draw of type 1 (10000 gold), 2 (30 yuanBao) or 3 (ten cards
	/// for 280 yuanBao); any other value only clears the screen.
	/// </summary>
	public void setInfo(int _type)
	{
		heroViewTime=0;
		currentSL=0;
		type=_type;
		// Stays hidden until ViewOver, so Enter and the direction keys do nothing while cards are
		// being revealed.
		ButtonBar.gameObject.SetActive(false);
		// The ten-draw guarantee in shiLianChouPanDuan counts entries in this list, so it must be
		// emptied before each batch.
		GameInfo.shiLianChou.Clear();
		for(int i=0;i<ItemViews.Count;i++)
		{
			Destroy(ItemViews[i].gameObject);
		}
		ItemViews.Clear();
		if(type==1)
		{
			// The card starts at (0,-500) and moves to (0,0). getItems may raise heroViewTime, so
			// the Invoke below reads it afterwards and waits 0.5s or 2.5s.
			getItems(0,-500,0,0);
			oneOr10Img.SetActive(true);
			yuanBaoTu.SetActive(false);
			glodTu.SetActive(true);
			Invoke("ViewOver",0.5f+heroViewTime);
		}
		if(type==2)
		{
			getItems(0,-500,0,0);
			yuanBaoJiaGe.text="30";
			oneOr10Img.SetActive(true);
			yuanBaoTu.SetActive(true);
			glodTu.SetActive(false);
			Invoke("ViewOver",0.5f+heroViewTime);
		}
		if(type==3)
		{
			oneOr10Img.SetActive(false);
			yuanBaoTu.SetActive(true);
			glodTu.SetActive(false);
			// All ten results must exist before the first card is dealt, because shiLianChou reads
			// slcInfo by currentSL.
			shiLianChouPanDuan();
			shiLianChou();
			yuanBaoJiaGe.text="280";
		}
	}
	void shiLianChou()
	{
		CancelInvoke("shiLianChou");
		heroViewTime=0;
		// Lays the cards on a 5-by-2 grid: card 0 goes to (-400,80), and card 7 goes to
		// (200*2-400, -200*1+80) = (0,-120).
		getItems(0,-500,200*(currentSL%5)-400,-200*(currentSL/5)+80);
		currentSL++;
		// After the tenth card the buttons are shown instead of scheduling another card.
		if(currentSL==10)
		{
			Invoke("ViewOver",0.5f+heroViewTime);
		}
		else
		{
			Invoke("shiLianChou",0.5f+heroViewTime);
		}
	}
	/// <summary>
	/// Shows the drawn hero's model for 2 seconds. An id of 0 (an item or equipment) shows nothing
	/// and leaves heroViewTime at 0.
	/// </summary>
	void chouZhong(int id){
		if(id==0)
		{
			return;
		}
		if(UICamera==null)
		{
			UICamera=GameObject.Find("UICamera").transform;
		}
		czHero.SetActive(true);
		HeroInfo info=GameConfigure.heroData.getHeroInfoForID(id);
		heroName.text=GameInfo.ziColor(info.name,info.pinZhi);
		pinZhiZhang.gameObject.SetActive(true);

		// The badge appears only for quality 5 and is hidden again in heroRemove.
		if(info.pinZhi==5)
		{
			RareHeroBadge.SetActive(true);
		}
		LoadPic.loadPic(pinZhiZhang,"UI/cjPinZhi/"+info.pinZhi);
		hero=Instantiate(Resources.Load(PathAllStatic.hero+info.tieTu,typeof(GameObject)) as GameObject);
		hero.transform.parent=UICamera;
		// The model sits in front of UICamera at scale 0 and grows to 1.5 over 0.5s; the light
		// effect follows at 0.5s, and both are destroyed at 2s.
		hero.transform.localPosition=new Vector3(0,-4.5f,2);
		hero.transform.localScale=new Vector3(0,0,0);
		hero.transform.localRotation=Quaternion.Euler(new Vector3(0,180,0));
		heroViewTime=2;
		iTween.scaleTo(hero,0.5f,0f,new Vector3(1.5f,1.5f,1.5f));
		Invoke("teXiaoGuang",0.5f);
		Invoke("heroRemove",heroViewTime);
		// ItemViews[currentSL] is the card just added: for single draws currentSL stays 0, and for
		// ten draws it is incremented only after getItems returns. A duplicate hero (hasHero set
		// by setType) has its yuanBao value credited at once, and the popup text appears when the
		// model goes.
		if(ItemViews[currentSL].hasHero)
		{
			tanKZ="英雄已拥有，转为"+ItemViews[currentSL].yuanBaoNum+"元宝";
			GameInfo.userGameInfo.yuanBao+=ItemViews[currentSL].yuanBaoNum;
			Invoke("userHasHero",heroViewTime);
		}
	}
	void teXiaoGuang()
	{
		CancelInvoke("teXiaoGuang");
		heroEffect=Instantiate(Resources.Load(PathAllStatic.attackEffect+"dianjiangguang",typeof(GameObject)) as GameObject);
		heroEffect.transform.parent=UICamera;
		heroEffect.transform.localPosition=new Vector3(0,-3,3.5f);
		heroEffect.transform.localScale=Vector3.one;
	}
	void userHasHero()
	{
		CancelInvoke("userHasHero");
		GameInfo.tanKuang(GameObject.Find("CreateObj").transform,tanKZ);
		pinZhiZhang.gameObject.SetActive(false);
	}
	void heroRemove()
	{
		CancelInvoke("heroRemove");
		Destroy(hero);
		Destroy(heroEffect);
		RareHeroBadge.SetActive(false);
		czHero.SetActive(false);
	}
	/// <summary>
	/// Adds one card under djView, fills it, and slides it from (tX,tY) to the target over 0.5s.
	/// </summary>
	void getItems(int tX,int tY,int targetX,int targetY)
	{
		GameObject go=Instantiate(ItemPrefab);
		go.transform.parent=djView;
		go.transform.localPosition=new Vector3(tX,tY,0);
		go.transform.localScale=Vector3.one;
		ItemViews.Add(go.GetComponent<ChouJiangDJTY>());
		if(type!=3)
		{

			// Types 1 and 2 roll a weight from 0 to 99999 for each card and grant it through
			// setType; type 3 only replays the result already rolled.
			int sjsl=Random.Range (0, 100000);
			ChouJiangInfo info=GameConfigure.cjData.getItemForQuanZhong(type,sjsl);
			// A hero the player already owns is shown as type 4, the yuanBao conversion.
			if(info.itemType==3)//英雄调整
			{
				HeroInfo heroInfo=GameConfigure.heroData.getHeroInfoForID(info.itemId);
				if(UserConfigure.userHeroData.getUserHeroInfoForHero(heroInfo.id)!=null)
				{
					info.itemType=4;
				}
			}
			chouZhong(go.GetComponent<ChouJiangDJTY>().setType(info,type));
		}
		else
		{

			chouZhong(go.GetComponent<ChouJiangDJTY>().setType(slcInfo[currentSL],type));
		}
		iTween.moveTo (go, 0.5f, 0f,new Vector3(targetX,targetY,0));
	}
	/// <summary>
	/// Rolls and grants all ten draws of a batch, then saves the player's data once.
	/// </summary>
	void shiLianChouPanDuan()
	{
		slcInfo.Clear();
		for(int i=0;i<10;i++)
		{
			int sjsl=Random.Range (0, 100000);
			ChouJiangInfo info;
			// On the tenth roll, when nine flags are recorded, the draw is picked uniformly from
			// cjData.shiLian if none of the first nine had shiLianChou equal to 1. For example,
			// nine flags of 0 force a pick from that list.
			if(GameInfo.shiLianChou.Count==9)
			{
				bool bo=false;
				for(int g=0;g<GameInfo.shiLianChou.Count;g++)
				{
					if(GameInfo.shiLianChou[g]==1)
					{
						bo=true;
						break;
					}
				}
				if(!bo)
				{
					int sj=Random.Range(0, GameConfigure.cjData.shiLian.Count);
					info=GameConfigure.cjData.getChouJiangInfoForID(GameConfigure.cjData.shiLian[sj].ID);
					}
				else
				{
					info=GameConfigure.cjData.getItemForQuanZhong(2,sjsl);
				}
				GameInfo.shiLianChou.Add(info.shiLianChou);
			}
			else
			{
				info=GameConfigure.cjData.getItemForQuanZhong(2,sjsl);
				GameInfo.shiLianChou.Add(info.shiLianChou);
			}
			slcInfo.Add(info);
			// Items, equipment and new heroes are granted here, because setType skips granting
			// items and equipment for type 3.
			if(info.itemType==1)
			{
				GameInfo.setItem(GameConfigure.itemData.getItemInfoForID(info.itemId),info.shuLiang);
			}
			else if(info.itemType==2)
			{
				GameInfo.setZhuangBei(GameConfigure.zhuangBeiData.getZBInfoForID(info.itemId));
			}
			else if(info.itemType==3)
			{
				HeroInfo heroInfo=GameConfigure.heroData.getHeroInfoForID(info.itemId);
				if(UserConfigure.userHeroData.getUserHeroInfoForHero(heroInfo.id)==null)
				{
					GameInfo.setHero(heroInfo);
				}
				else
				{
					// Marked as a duplicate on this draw's own copy (the table row is shared by every
					// draw of it) but not credited here; the currency is added in chouZhong when that
					// card is revealed.
					slcInfo[i]=new ChouJiangInfo{itemType=4,itemId=info.itemId,shuLiang=info.shuLiang};
					
				}
				
			}
		}
		
		// Saving happens here, before any card is revealed, not after the animation.
		GameInfo.setUserGameInfo();
		GameInfo.setUserHeroInfo();
		GameInfo.setUserMapInfo();
		GameInfo.setUserZBInfo();
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Ends the reveal by calling setCurrentNum(0) on ButtonBar and showing it, which lets Enter
	/// and the direction keys through again.
	/// </summary>
	void ViewOver()
	{
		CancelInvoke("ViewOver");
		ButtonBar.setCurrentNum(0);
		ButtonBar.gameObject.SetActive(true);
	}
	/// <summary>
	/// Direction keys go to an open quick-buy popup first; otherwise they go to ButtonBar, but only
	/// once it is visible.
	/// </summary>
	public void addEventdirectionBtn(string str)
	{
		if(ksBuy!=null&&ksBuy.activeSelf)
		{
			ksBuy.GetComponent<KuaiSuBuy>().addEventdirectionBtn(str);
			return;
		}
		if(ButtonBar.gameObject.activeSelf)
		{
			ButtonBar.addEventdirectionBtn(str);
		}
	}
	/// <summary>
	/// Charges 10000 gold, reports the purchase and use, and restarts the same draw type through
	/// setInfo.
	/// </summary>
	void chouJiang1()
	{
		GameInfo.userGameInfo.glod-=10000;
		IGamePay._user.gameBuyItem("41");
		IGamePay._user.gameUseItem("41");
		setInfo(type);
	}
	void chouJiang2()
	{
		GameInfo.userGameInfo.yuanBao-=30;
		IGamePay._user.gameBuyItem("42");
		IGamePay._user.gameUseItem("42");
		setInfo(type);
	}
	void chouJiang3()
	{
		GameInfo.userGameInfo.yuanBao-=280;
		IGamePay._user.gameBuyItem("40");
		IGamePay._user.gameUseItem("40");
		setInfo(type);
	}
	/// <summary>
	/// Returns -1 to send the page back to the menu and 0 otherwise; Enter is ignored until
	/// ViewOver shows ButtonBar.
	/// </summary>
	public int addEventEnterBtn()
	{
		if(!ButtonBar.gameObject.activeSelf)
		{
			return 0;
		}
		if(ksBuy!=null&&ksBuy.activeSelf)
		{
			ksBuy.GetComponent<KuaiSuBuy>().addEventEnterBtn(buyOver);
			return 0;
		}
		// Button result 0 repeats the current draw. With enough currency it charges and redraws at
		// once; otherwise it stores the draw in buyOver and opens quick-buy (argument 1 for gold,
		// 0 for yuanBao). For example, type 3 with 250 yuanBao opens the popup, since 250 < 280.
		if(ButtonBar.addEventEnterBtn()==0)
		{
			if(type==1)
			{
				if(GameInfo.userGameInfo.glod<10000)
				{
					buyOver=chouJiang1;
					ksBuy=GameInfo.ksBuy(GameObject.Find("CreateObj").transform,1);
				}
				else
				{
					chouJiang1();
				}

				return 0;
			}
			else if(type==2)
			{
				if(GameInfo.userGameInfo.yuanBao<30)
				{
					buyOver=chouJiang2;
					ksBuy=GameInfo.ksBuy(GameObject.Find("CreateObj").transform,0);
				}
				else
				{
					chouJiang2();
				}
				return 0;
			}
			else if(type==3)
			{
				if(GameInfo.userGameInfo.yuanBao<280)
				{
					buyOver=chouJiang3;
					ksBuy=GameInfo.ksBuy(GameObject.Find("CreateObj").transform,0);
				}
				else
				{
					chouJiang3();
				}
				return 0;
			}
		}
		// Button result 1 is the exit choice.
		if(ButtonBar.addEventEnterBtn()==1)
		{
			return -1;
		}
		else return 0;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
