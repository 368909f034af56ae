/*
 * Shows a gift pack whose contents are set in serialized fields, and grants them through a payment
 * callback. setInfo builds the coloured contents text and fills the icon slots. On Enter, a
 * confirmation box opens when YunBi covers the price; otherwise the key goes straight to
 * IGamePay._user.pay. Either way buyLiBao is the callback. buyLiBao adds heroes, equipment,
 * currency and pills, records type 1 packs in PlayerPrefs and closes the parent panel. Every input
 * handler returns early while IGamePay._user.isBuy is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class LiBaoInfo : MonoBehaviour
{
	public int type =0;
	public int[] zbIds;
	public int[] heros;
	public int glod =0;
	public int yuanBao =0;
	public int clotPillCount =0;
	public int circulationPillCount =0;
	public int greatReturnPillCount =0;
	public int nineTurnPillCount =0;
	public int jingYanDan =0;
	public string liBaoName =string.Empty;
	public string liBaoBiao =string.Empty;
	public float packPrice;
	public string key= string.Empty;
	public TouXiang[] touXiangs;
	public Text title;
	public Text neiRong;
	public Text priceText;
	private GameObject erCiQueRen;
	// Use this for initialization
	void Start ()
	{
		setInfo();
	}
	
	public void setInfo ()
	{
		// Next free icon slot in touXiangs. Equipment and each nonzero pill count take one;
		// heroes, gold and yuanBao take none. Two equipment IDs plus nonzero clot and jingYanDan
		// counts fill slots 0 to 3, so touXiangs needs at least that many entries.
		int num = 0;
		title.text =liBaoName;
		priceText.text = "花费" + packPrice+"元";
		string tem = "礼包内包含";
		if(heros.Length!=0){
			tem+="英雄：";
		}
		for(int i=0; i<heros.Length; i++){
			HeroInfo hero = GameConfigure.heroData.getHeroInfoForID(heros[i]);
			// Hero names are coloured by their pinZhi and followed by a full-width comma.
			tem =tem+GameInfo.ziColor(hero.name,hero.pinZhi)+"，";
		}
		if(zbIds.Length!=0){
			tem+="装备：";
		}
		for(int i=0; i<zbIds.Length; i++){
			ZhuangBeiInfo zb = GameConfigure.zhuangBeiData.getZBInfoForID (zbIds[i]);
			tem =tem+GameInfo.ziColor(zb.name,zb.pinZhi)+"，";
			touXiangs[num].loadIconInfo(zb);
			num++;
		}
		if(glod!=0){
			// Gold and yuanBao are always coloured with grade 5.
			tem =tem+GameInfo.ziColor("金币X"+glod,5)+",";
		}
		if(yuanBao!=0){
			tem =tem+GameInfo.ziColor("元宝X"+yuanBao,5)+",";
		}
		if(clotPillCount!=0){
			ItemInfo item = GameConfigure.itemData.getItemInfoForID (800002);
			touXiangs[num].loadIconInfo(item);
			num++;
			tem =tem+GameInfo.ziColor("凝血丹X"+clotPillCount,item.pinZhi)+",";
		}
		if(circulationPillCount!=0){
			ItemInfo item = GameConfigure.itemData.getItemInfoForID (800003);
			touXiangs[num].loadIconInfo(item);
			num++;
			tem =tem+GameInfo.ziColor("活络丹X"+circulationPillCount,item.pinZhi)+",";
		}
		if(greatReturnPillCount!=0){
			ItemInfo item = GameConfigure.itemData.getItemInfoForID (800004);
			touXiangs[num].loadIconInfo(item);
			num++;
			tem =tem+GameInfo.ziColor("大还丹X"+greatReturnPillCount,item.pinZhi)+",";
		}
		if(nineTurnPillCount!=0){
			ItemInfo item = GameConfigure.itemData.getItemInfoForID (800005);
			touXiangs[num].loadIconInfo(item);
			num++;
			tem =tem+GameInfo.ziColor("九转还魂丹X"+nineTurnPillCount,item.pinZhi)+",";
		}
		if(jingYanDan!=0){
			ItemInfo item = GameConfigure.itemData.getItemInfoForID (800001);
			touXiangs[num].loadIconInfo(item);
			num++;
			tem =tem+GameInfo.ziColor("经验丸X"+jingYanDan,item.pinZhi)+",";
		}
		// Drops the last separator so the text does not end with a comma.
		tem = tem.Remove(tem.Length-1);
		neiRong.text = tem;
	}
	public void addEventEnterBtn ()
	{
		// No input reaches the pack while this flag is set.
		if(IGamePay._user.isBuy){
			return;
		}
		if(erCiQueRen!=null&&erCiQueRen.activeSelf){
			// With the box open, option 0 of its BtnChangeTool confirms: packPrice is taken from
			// YunBi before the box pays with key. Any other option only closes the box.
			if(erCiQueRen.GetComponent<BtnChangeTool>().addEventEnterBtn()==0){
				GameInfo.YunBi-=packPrice;
				erCiQueRen.GetComponent<ErCiQueRenKuang>().addEventEnterBtn(key);
                
			}else{
				Destroy(erCiQueRen);
			}
		}else{
			// Option 0 starts a purchase; any other option hides the parent panel and destroys
			// this pack.
			if(base.gameObject.GetComponent<BtnChangeTool>().addEventEnterBtn()==0){
				
				ItemsInfo items = GameInfo.getItemInfoForKey(key);
				if(GameInfo.YunBi>=items.price){
					erCiQueRen =GameObject.Instantiate(Resources.Load(PathAllStatic.tanChuPath+"erCiQueRen",typeof(GameObject))as GameObject)as GameObject;
					erCiQueRen.transform.parent =this.transform.parent;
					erCiQueRen.transform.localPosition=Vector3.zero;
					erCiQueRen.transform.localScale=Vector3.one;
					erCiQueRen.GetComponent<ErCiQueRenKuang>().setInfo(items,buyLiBao);
				}else{
					// When YunBi is short, payment starts at once without a confirmation box.
					IGamePay._user.pay(key,buyLiBao);
				}
			}else{
				this.transform.parent.gameObject.SetActive(false);
				Destroy(this.gameObject);
			}
		}
	}
	public void addEventdirectionBtn (string str)
	{
		if(IGamePay._user.isBuy){
			return;
		}
		// Arrow keys move the highlight in the box while it is open, otherwise in this pack's own
		// buttons.
		if(erCiQueRen!=null&&erCiQueRen.activeSelf){
			erCiQueRen.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
		}else{
			base.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
		}
	}
	public void addEventEscBtn ()
	{
		if(IGamePay._user.isBuy){
			return;
		}
		if(erCiQueRen!=null&&erCiQueRen.activeSelf){
			// Escape closes only the confirmation box when one is open.
			Destroy(erCiQueRen);
		}else{
			this.transform.parent.gameObject.SetActive(false);
			Destroy(this.gameObject);
		}
	}
	private void buyLiBao ()
	{
		if(type == 1 ){
			// Type 1 packs append liBaoBiao to the comma list in the "liBao" pref, then reload it
			// so GameInfo.liBaos includes the new entry.
			string tem = PlayerPrefs.GetString("liBao");
			tem = tem+","+liBaoBiao;
			PlayerPrefs.SetString("liBao",tem);
			PlayerPrefs.Save();
			LoadUserInfo.loadUserLiBaoInfo();
		}
		for(int i=0; i<heros.Length; i++){
			// Heroes the player already owns are skipped, so buying again adds no duplicate hero.
			if(UserConfigure.userHeroData.getUserHeroInfoForHero(heros[i])==null){
				GameInfo.setHero(GameConfigure.heroData.getHeroInfoForID(heros[i]));
			}
		}
		for(int i=0; i<zbIds.Length; i++){
			ZhuangBeiInfo zb = GameConfigure.zhuangBeiData.getZBInfoForID (zbIds[i]);
			GameInfo.setZhuangBei(zb);
		}
		if(glod!=0){
			GameInfo.setGlod(glod);
		}
		if(yuanBao!=0){
			GameInfo.userGameInfo.yuanBao+=yuanBao;
		}
		if(clotPillCount!=0){
			ItemInfo item = GameConfigure.itemData.getItemInfoForID (800002);
			GameInfo.setItem(item,clotPillCount);
		}
		if(circulationPillCount!=0){
			ItemInfo item = GameConfigure.itemData.getItemInfoForID (800003);
			GameInfo.setItem(item,circulationPillCount);
		}
		if(greatReturnPillCount!=0){
			ItemInfo item = GameConfigure.itemData.getItemInfoForID (800004);
			GameInfo.setItem(item,greatReturnPillCount);
		}
		if(nineTurnPillCount!=0){
			ItemInfo item = GameConfigure.itemData.getItemInfoForID (800005);
			GameInfo.setItem(item,nineTurnPillCount);
		}
		if(jingYanDan!=0){
			ItemInfo item = GameConfigure.itemData.getItemInfoForID (800001);
			GameInfo.setItem(item,jingYanDan);
		}
        

		// Destroy takes effect at the end of the frame, so the toast call below still runs. The
		// toast is placed under the object named Canvas because this panel's parent was just
		// hidden.
		this.transform.parent.gameObject.SetActive(false);
		Destroy(this.gameObject);
		GameInfo.tanKuang(GameObject.Find("Canvas").transform,"礼包领取成功");
	
	}
	void Update ()
	{
	
	}
	
	
}
