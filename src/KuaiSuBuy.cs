/*
 * Drives a quick-purchase panel with two pages: type 0 tops up yuanBao through payment, and type 1
 * trades yuanBao for gold. Key events go to the confirmation box while it is active, otherwise to
 * this object's BtnChangeTool. A successful top-up runs buy, which grants yuanBao and then either
 * calls back and closes or, when bian marks a pending exchange, returns to the gold page.
 */
using System;
using UnityEngine;

public class KuaiSuBuy : MonoBehaviour
{
	public int type = 0;
	public GameObject glodPage;
	public GameObject yuanBaoPage;
	private string key="PD123G2016120504";
	/// <summary>
	/// Set to 1 when an exchange lacked yuanBao, so the next top-up returns to the gold page
	/// instead of closing.
	/// </summary>
	private int bian= 0;
	private GameObject erCiQueRen;
	private Action back = null;
	// Use this for initialization
	void Start ()
	{

		
	}
	
	public void changeZi ()
	{
		if (type == 0)
		{
			glodPage.SetActive(false);
			yuanBaoPage.SetActive(true);
		}
		else
		{
			yuanBaoPage.SetActive(false);
			glodPage.SetActive(true);
		}
	}
	
	public void addEventEnterBtn (Action _back)
	{
		back = _back;
		if(erCiQueRen!=null&&erCiQueRen.activeSelf){
			// Option 0 of the box confirms: 3000 is taken from YunBi, then the box pays with key;
			// any other option only closes the box.
			if(erCiQueRen.GetComponent<BtnChangeTool>().addEventEnterBtn()==0){
				GameInfo.YunBi-=3000;
				erCiQueRen.GetComponent<ErCiQueRenKuang>().addEventEnterBtn(key);
			}else{
				Destroy(erCiQueRen);
			}
		}else{
			// Option 1 of this panel closes it; option 0 buys on the current page.
			int result = base.gameObject.GetComponent<BtnChangeTool>().addEventEnterBtn();
			if(result ==1){
				quit();
				return;
			}
			
			// When YunBi covers the price, a confirmation box is shown. Otherwise pay starts at
			// once and the panel closes, unless a gold exchange waits for this top-up.
			if(type==0){
				ItemsInfo items = GameInfo.getItemInfoForKey(key);
				if(GameInfo.YunBi>=items.price){
					erCiQueRen =GameObject.Instantiate(Resources.Load(PathAllStatic.tanChuPath+"erCiQueRen",typeof(GameObject))as GameObject)as GameObject;
					erCiQueRen.transform.parent =this.transform.parent;
					erCiQueRen.transform.localPosition=Vector3.zero;
					erCiQueRen.transform.localScale=Vector3.one;
					erCiQueRen.GetComponent<ErCiQueRenKuang>().setInfo(items,buy);
				}else{
					IGamePay._user.pay(key,buy);
					if(bian==0){
						quit();
					}
				}
			}else{
				buy();
			}
		}
		
	}
	public void addEventEscBtn ()
	{
		if(erCiQueRen!=null&&erCiQueRen.activeSelf){
			Destroy(erCiQueRen);
		}else{
			quit();
		}
	}
	public void addEventdirectionBtn (string str)
	{
		if(erCiQueRen!=null&&erCiQueRen.activeSelf){
			erCiQueRen.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
		}else{
			base.gameObject.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
		}
	}
	private void buy ()
	{
		if(type==0){
			GameInfo.userGameInfo.yuanBao+=GameInfo.YBandJBs[0];
			GameInfo.yuanBaoJF+=300;
			GameInfo.tanKuang(this.transform.parent,"获得"+GameInfo.YBandJBs[0]+"元宝");
			if(bian==1){
				bian = 0;
				type=1;
				changeZi();
			}else{
				if(back!=null){
					back();
				}
				quit();
			}
		}else{
			// An exchange costs 450 yuanBao. With 300, Enter on the gold page sets type 0 and bian
			// 1 and shows the yuanBao page; after the top-up, buy grants YBandJBs[0] and switches
			// back with the panel still open.
			if(GameInfo.userGameInfo.yuanBao>=450){
				GameInfo.userGameInfo.yuanBao-=450;
				GameInfo.userGameInfo.glod+=GameInfo.YBandJBs[2];

                GameInfo.tanKuang(this.transform.parent, "获得" + GameInfo.YBandJBs[2] + "金币");
				Debug.Log(back);
				IGamePay._user.gameBuyItem("43");

				if (back != null)
				{
					back();
				}
				quit();
			}else{
				type=0;
				bian=1;
				changeZi();
			}
		}
		
		
	}
	private void quit ()
	{
		this.gameObject.SetActive(false);
	}
	void Update ()
	{
	
	}
	
	
}
