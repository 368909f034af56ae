/*
 * Runs the discount page, with tabs for the value pack (0), yhzl (1) and the month card (2), plus
 * a second row (currentHang 1) marked by kuang. On a purchase tab, Enter opens the erCiQueRen
 * confirm dialog if YunBi covers the item price; otherwise it calls IGamePay._user.pay with the
 * same grant callback. While the dialog is active, it takes all input.
 */
using UnityEngine;
using UnityEngine.UI;

public class YouHuiPage : MonoBehaviour {
//***优惠***
	private int currentHang;
	public BtnChangeTool btns;
	public GameObject kuang;
	public YouHuiChaoZhi yhcz;
	public YouHuiZengLi yhzl;
	public YouHuiYueKa yhyk;
	private string czlbKey = "PD123G2016120505";
	private string ykKey = "PD123G2016120506";
	private string currentKey = "";
	private GameObject erCiQueRen;
	private GiftInfo giftInfo;
	// Use this for initialization
	void Start () {
		GameInfo.isTanHaos[4]=false;
		if(GameInfo.hasYueKa){
			// Once a month card is owned, its tab is disabled, and the right-move check below
			// keeps it unselectable.
			btns.btns[2].GetComponent<Button>().interactable=false;
		}
	}
	//上下左右
	public void addEventdirectionBtn(string str){
		if(erCiQueRen!=null&&erCiQueRen.activeSelf){
			erCiQueRen.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
			return;
		}
		switch(str){
		case "left":
			if(currentHang==0){
				btns.addEventdirectionBtn(str);
			}
			break;
		case "right":
			if(currentHang==0){
				btns.addEventdirectionBtn(str);
		
				// Moving right onto a disabled button steps straight back left.
				if(btns.btns[btns.currentNum].GetComponent<Button>().interactable==false){
					btns.addEventdirectionBtn("left");
				}
			}
			break;
		case "up":
			if(currentHang==1){
				currentHang=0;
				btns.kuang.SetActive(true);
				kuang.SetActive(false);
			}
			break;
		case "down":
			if(currentHang==0){
				currentHang=1;
				btns.kuang.SetActive(false);
				kuang.SetActive(true);
			}
			break;
		}
	}

	//月卡
	private void yueKaBuy(){
		// Deducts a fixed 1999 from YunBi and adds 300 yuanBao, then saves the purchase day under
		// the PlayerPrefs key "YueKa" and sets YueKaCi to 30. The selection moves left before tab
		// 2 is disabled.
		GameInfo.YunBi-=1999;
		GameInfo.userGameInfo.yuanBao+=300;
		GameInfo.setUserGameInfo();
		PlayerPrefs.SetString("YueKa",System.DateTime.Now.ToString("yyyy:MM:dd"));
		PlayerPrefs.Save();
		GameInfo.hasYueKa=true;
		GameInfo.todayYK=true;
		GameInfo.YueKaCi=30;
		GameInfo.tanKuang(GameObject.Find("Canvas").transform,"元宝+300，月卡激活");
		yhyk.setInfo();
		btns.addEventdirectionBtn("left");
		btns.btns[2].GetComponent<Button>().interactable=false;
	}

	//超值礼包
	private void chaoZhiLiBaoBuy(){
		GameInfo.YunBi-=3000;
		// giftitem layout by type: 1 is a hero; 2 is one equipment item; 3 is a hero followed by
		// two equipment items; any other type treats every entry as equipment.
		if(giftInfo.gifttype==1){
			GameInfo.setHero(GameConfigure.heroData.getHeroInfoForID(int.Parse(giftInfo.giftitem[0])));
		}else if(giftInfo.gifttype==2){
			GameInfo.setZhuangBei(GameConfigure.zhuangBeiData.getZBInfoForID(int.Parse(giftInfo.giftitem[0])));
		}else if(giftInfo.gifttype==3){
			GameInfo.setHero(GameConfigure.heroData.getHeroInfoForID(int.Parse(giftInfo.giftitem[0])));
			GameInfo.setZhuangBei(GameConfigure.zhuangBeiData.getZBInfoForID(int.Parse(giftInfo.giftitem[1])));
			GameInfo.setZhuangBei(GameConfigure.zhuangBeiData.getZBInfoForID(int.Parse(giftInfo.giftitem[2])));
		}else{
			for(int a=0;a<giftInfo.giftitem.Length;a++){
				GameInfo.setZhuangBei(GameConfigure.zhuangBeiData.getZBInfoForID(int.Parse(giftInfo.giftitem[a])));
			}
		}
		// Rolls straight to the next pack, which also restarts the countdown.
		yhcz.changeLBView();
		GameInfo.tanKuang(GameObject.Find("Canvas").transform,"获得："+giftInfo.giftname);
	}
	//按下确定键
	public int addEventEnterBtn(){
		if(erCiQueRen!=null&&erCiQueRen.activeSelf){
			// In the dialog, choice 0 confirms through ErCiQueRenKuang with currentKey; any other
			// choice destroys the dialog. Either way, the key is consumed.
			if(erCiQueRen.GetComponent<BtnChangeTool>().addEventEnterBtn()==0){
				erCiQueRen.GetComponent<ErCiQueRenKuang>().addEventEnterBtn(currentKey);
			}else{
				Destroy(erCiQueRen);
			}
			return 0;
		}
		if(currentHang==1){
			// Enter on the second row acts as escape.
			return addEscEnterBtn();
		}
		if(btns.currentNum==0){
			// giftInfo is captured before the dialog opens, so chaoZhiLiBaoBuy grants the pack
			// shown at that moment.
			giftInfo=GameConfigure.giftData.getGiftInfoForID(GameInfo.yhczlbID);
			ItemsInfo item = GameInfo.getItemInfoForKey(czlbKey);
			currentKey=czlbKey;
			if(GameInfo.YunBi>=item.price){
				erCiQueRen = Instantiate(Resources.Load(PathAllStatic.tanChuPath+"erCiQueRen",typeof(GameObject))as GameObject)as GameObject;
				erCiQueRen.transform.parent=this.transform.parent;
				erCiQueRen.transform.localPosition=Vector3.zero;
				erCiQueRen.transform.localScale=Vector3.one;
				erCiQueRen.GetComponent<ErCiQueRenKuang>().setInfo(item,chaoZhiLiBaoBuy);
			}else{
				IGamePay._user.pay(czlbKey,chaoZhiLiBaoBuy);
			}
		}else if(btns.currentNum==1){
			if(!yhzl.addEventEnterBtn()){
				// -2 is returned when yhzl reports false.
				return -2;
			}
		}else{
			ItemsInfo item = GameInfo.getItemInfoForKey(ykKey);
			currentKey=ykKey;
			if(GameInfo.YunBi>=item.price){
				erCiQueRen = Instantiate(Resources.Load(PathAllStatic.tanChuPath+"erCiQueRen",typeof(GameObject))as GameObject)as GameObject;
				erCiQueRen.transform.parent=this.transform.parent;
				erCiQueRen.transform.localPosition=Vector3.zero;
				erCiQueRen.transform.localScale=Vector3.one;
				erCiQueRen.GetComponent<ErCiQueRenKuang>().setInfo(item,yueKaBuy);
			}else{
				IGamePay._user.pay(ykKey,yueKaBuy);
			}
		}
		return 0;
	}

	//退出键
	public int addEscEnterBtn(){
		// Returns 0 when it only closed the dialog. Otherwise it removes the value-pack hero model
		// and returns -1.
		if(erCiQueRen!=null&&erCiQueRen.activeSelf){
			Destroy(erCiQueRen);
			return 0;
		}
		yhcz.addEscEnterBtn();
		return -1;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
