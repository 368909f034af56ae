/*
 * Keeps one page instance as a child, built from a prefab chosen by type: -1 is the chengZhai hub
 * and 0 to 9 are the other pages. Switching shows dark and swaps the page 0.3s later. Keys are
 * forwarded to the current page according to type. Each page's Enter or Esc result decides whether
 * to return to the hub, open another page or, from the hub, deactivate this object. Update copies
 * gold and yuanBao to the header every frame.
 */
using UnityEngine;
public class CreateObjPage : MonoBehaviour {
	/// <summary>
	/// The single instance of the open page, destroyed before the next one is built.
	/// </summary>
	private GameObject currentCreate;
	private int type;
	private int nextType;
	public GameObject chengZhai;
	public GameObject RecoverPrefab;
	public GameObject heroPage;
	public GameObject chouJiang;
	public GameObject zhenRong;
	public GameObject zhuangBei;
	public GameObject shopPage;
	public GameObject tiejiang;
	public GameObject dangPu;
	public GameObject DiscountPrefab;
	public GameObject songQian;
	public GameObject dark;
	public GameObject bg;
	public GameObject title;
	public UnityEngine.UI.Text glod;
	public UnityEngine.UI.Text yuanBao;
	/// <summary>
	/// Number of the last page opened, handed back to ChengZhaiPage as currentNum on return to the
	/// hub; it starts at 9.
	/// </summary>
	int jinNum=9;
	void Start () 
	{
		

	}
	/// <summary>
	/// Opens page num and hides bg and title, which bgView shows again after 0.3s.
	/// </summary>
	public void init(int num)
	{

		setCurrentCreate(num);
		bg.SetActive(false);
		title.SetActive(false);
		Invoke("bgView",0.3f);
	}
	public void bgView()
	{
		bg.SetActive(true);
		title.SetActive(true);
	}
	private void setCurrentCreate(int _type)
	{
		dark.SetActive(true);
		// If this is called again within 0.3s, nextType is overwritten, and the first firing's
		// CancelInvoke drops the other pending call, so only the latest choice opens, once.
		nextType=_type;
		// Calls the public overload with no parameters, which takes nextType as type when it
		// swaps the page, so keys meanwhile still reach the old page.
		Invoke("setCurrentCreate",0.3f);
	}
	public void setCurrentCreate()
	{
		CancelInvoke("setCurrentCreate");
		type=nextType;
		if(currentCreate!=null)//销毁上一个界面
		{
			Destroy(currentCreate);
		}
		switch (type) {
		case -1:
			// Returning to the hub builds it again and hands it jinNum before setCurrentNum, for
			// example 3 after leaving the draw page.
			currentCreate=Instantiate(chengZhai);
			currentCreate.GetComponent<ChengZhaiPage>().currentNum=jinNum;
			currentCreate.GetComponent<ChengZhaiPage>().setCurrentNum();
			break;
		case 0:
			currentCreate=Instantiate(RecoverPrefab);
			jinNum=0;
			break;
		case 1:
			currentCreate=Instantiate(heroPage);
			jinNum=1;
			break;
		case 2:
			currentCreate=Instantiate(zhenRong);
			jinNum=2;
			break;
		case 3:
			currentCreate=Instantiate(chouJiang);
			jinNum=3;
			break;
		case 4:
			currentCreate=Instantiate(zhuangBei);
			jinNum=4;
			break;
		case 5:
			currentCreate=Instantiate(shopPage);
			jinNum=5;
			break;
		case 6:
			currentCreate=Instantiate(tiejiang);
			jinNum=6;
			break;
		case 7:
			currentCreate=Instantiate(dangPu);
			jinNum=7;
			break;
		case 8:
			currentCreate=Instantiate(DiscountPrefab);
			jinNum=8;
			break;
		case 9:
			currentCreate=Instantiate(songQian);
			jinNum=9;
			break;
		}
		if(currentCreate!=null)
		{
			// Places the page at this object's origin with unit scale.
			currentCreate.transform.parent=transform;
			currentCreate.transform.localScale=Vector3.one;
			currentCreate.transform.localPosition=Vector3.zero;
		}
	}
	public void addEventdirectionBtn(string str)
	{
		// type changes together with currentCreate, 0.3s after a page is chosen.
		switch (type) {
		case -1:
			currentCreate.GetComponent<ChengZhaiPage>().addEventdirectionBtn(str);
			break;
		case 0:
			currentCreate.GetComponent<HuiFuPage>().addEventdirectionBtn(str);
			break;
		case 1:
			currentCreate.GetComponent<HeroPage>().addEventdirectionBtn(str);
			break;
		case 2:
			currentCreate.GetComponent<ZhenRongPage>().addEventdirectionBtn(str);
			break;
		case 3:
			currentCreate.GetComponent<ChouJiangPage>().addEventdirectionBtn(str);
			break;
		case 4:
			currentCreate.GetComponent<ZhuangBeiPage>().addEventdirectionBtn(str);
			break;
		case 5:
			currentCreate.GetComponent<ShopPage>().addEventdirectionBtn(str);
			break;
		case 6:
			currentCreate.GetComponent<TieJiangPage>().addEventdirectionBtn(str);
			break;
		case 7:
			currentCreate.GetComponent<DangPuPage>().addEventdirectionBtn(str);
			break;
		case 8:
			currentCreate.GetComponent<YouHuiPage>().addEventdirectionBtn(str);
			break;
		case 9:
			currentCreate.GetComponent<SongYuanBaoPage>().addEventdirectionBtn(str);
			break;
		}
	}
	/// <summary>
	/// Closes the whole container by destroying the page and deactivating this object; CancelInvoke
	/// also drops any other pending removedThis.
	/// </summary>
	public void removedThis()
	{
		CancelInvoke("removedThis");
		if(currentCreate!=null)
		{
			Destroy(currentCreate);
		}
		gameObject.SetActive(false);

	}
	
	
	/// <summary>
	/// Each page's result is compared with its own exit code (-1 for most pages, 1 for HuiFuPage, 2
	/// for HeroPage), and a match returns to the hub. The hub's result is the page to open, or -1
	/// to close; only that case returns -1, and every other case returns 0.
	/// </summary>
	public int addEventEnterBtn()
	{
		switch (type) {
		case -1:
			int chengZhaiResult=currentCreate.GetComponent<ChengZhaiPage>().addEventEnterBtn();
			if(chengZhaiResult==-1)
			{
				dark.SetActive(true);
				Invoke("removedThis",0.3f);
				return -1;
			}
			else
			{
				setCurrentCreate(chengZhaiResult);
			}
			break;
		case 0:
			int huiFuResult=currentCreate.GetComponent<HuiFuPage>().addEventEnterBtn();
			if(huiFuResult==1){
				setCurrentCreate(-1);
				
			}
			break;
		case 1:
			int heroResult=currentCreate.GetComponent<HeroPage>().addEventEnterBtn();
			if(heroResult==2){
				setCurrentCreate(-1);
				
			}
			break;

		case 2:
			int zhenRongResult=currentCreate.GetComponent<ZhenRongPage>().addEventEnterBtn();
			if(zhenRongResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 3:
			int chouJiangResult=currentCreate.GetComponent<ChouJiangPage>().addEventEnterBtn();
			if(chouJiangResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 4:
			int zhuangBeiResult=currentCreate.GetComponent<ZhuangBeiPage>().addEventEnterBtn();

			if(zhuangBeiResult==-1){
				setCurrentCreate(-1);
			}
			break;
		case 5:
			int shopResult=currentCreate.GetComponent<ShopPage>().addEventEnterBtn();
			if(shopResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 6:
			int tieJiangResult=currentCreate.GetComponent<TieJiangPage>().addEventEnterBtn();
			if(tieJiangResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 7:
			int dangPuResult=currentCreate.GetComponent<DangPuPage>().addEventEnterBtn();
			if(dangPuResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 8:
			int youHuiResult=currentCreate.GetComponent<YouHuiPage>().addEventEnterBtn();
			if(youHuiResult==-1){
				setCurrentCreate(-1);
			}
			// YouHuiPage can also return -2, which opens the shop page (5).
			if(youHuiResult==-2){
				setCurrentCreate(5);
			}
			break;
		case 9:
			int songYuanBaoResult=currentCreate.GetComponent<SongYuanBaoPage>().addEventEnterBtn();
			if(songYuanBaoResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		}


		
		return 0;
	}
	/// <summary>
	/// Esc at the hub closes the container after 0.3s. On any other page, a -1 from that page's Esc
	/// handler returns to the hub.
	/// </summary>
	public int addEscEnterBtn()
	{
		switch (type) {
		case -1:
			
				dark.SetActive(true);
				Invoke("removedThis",0.3f);
				return -1;
		case 0:
			int huiFuResult=currentCreate.GetComponent<HuiFuPage>().addEscEnterBtn();
			if(huiFuResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 1:
			int heroResult=currentCreate.GetComponent<HeroPage>().addEscEnterBtn();
			if(heroResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
			
		case 2:
			int zhenRongResult=currentCreate.GetComponent<ZhenRongPage>().addEscEnterBtn();
			if(zhenRongResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 3:
			int chouJiangResult=currentCreate.GetComponent<ChouJiangPage>().addEscEnterBtn();
			if(chouJiangResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 4:
			int zhuangBeiResult=currentCreate.GetComponent<ZhuangBeiPage>().addEscEnterBtn();
			if(zhuangBeiResult==-1){
				setCurrentCreate(-1);
			}
			break;
		case 5:
			int shopResult=currentCreate.GetComponent<ShopPage>().addEscEnterBtn();
			if(shopResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 6:
			int tieJiangResult=currentCreate.GetComponent<TieJiangPage>().addEscEnterBtn();
			if(tieJiangResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 7:
			int dangPuResult=currentCreate.GetComponent<DangPuPage>().addEscEnterBtn();
			if(dangPuResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 8:
			int youHuiResult=currentCreate.GetComponent<YouHuiPage>().addEscEnterBtn();
			if(youHuiResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		case 9:
			int songYuanBaoResult=currentCreate.GetComponent<SongYuanBaoPage>().addEscEnterBtn();
			if(songYuanBaoResult==-1){
				setCurrentCreate(-1);
				
			}
			break;
		}


		
		return 0;
	}
	// Update is called once per frame
	void Update () {
		// Refreshed every frame, so charges made by any page show at once.
		yuanBao.text=GameInfo.userGameInfo.yuanBao+(string.Empty);
		glod.text=GameInfo.userGameInfo.glod+(string.Empty);
	}
}
