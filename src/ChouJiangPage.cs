/*
 * Hosts the draw menu (scbObj with ChouJiangSCB) and the draw panel (DrawPanelObject with
 * ChouJiangCDJJM), shows one of them at a time, and routes direction, Enter and Esc to whichever
 * is active. An open quick-buy popup takes every key first. The first gold draw and the first
 * yuanBao draw are free while their PlayerPrefs flag reads "false". Other draws either charge or,
 * when currency is short, open quick-buy with the draw stored in buyOver. Returning -1 tells
 * CreateObjPage to leave this page.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChouJiangPage : MonoBehaviour {
	public ChouJiangSCB MenuView;
	public ChouJiangCDJJM DrawPanelView;
	public GameObject scbObj;
	public GameObject DrawPanelObject;
	GameObject ksBuy;
	private System.Action buyOver;
	AudioSource btnOk;

	
	// Use this for initialization
	void Start () {

		btnOk=GameObject.Find("UIMusicOK").GetComponent<AudioSource>();
		GameInfo.isTanHaos[2]=false;
		
	}
	void OnDisable( )
	{

		
	}
	
	public void addEventdirectionBtn(string str)
	{
		if(ksBuy!=null&&ksBuy.activeSelf)
		{
			ksBuy.GetComponent<KuaiSuBuy>().addEventdirectionBtn(str);
			return;
		}
		if(scbObj.activeSelf)
		{
			MenuView.addEventdirectionBtn(str);
		}
		if(DrawPanelObject.activeSelf)
		{
			DrawPanelView.addEventdirectionBtn(str);
		}
	}
	void chouJiang1()
	{
		// Only a stored "false" makes the draw free, and writing "true" uses it up, so the next
		// gold draw is charged.
		if(PlayerPrefs.GetString("cjGlod")=="false")
		{
			PlayerPrefs.SetString("cjGlod","true");
		}
		else
		{
			GameInfo.userGameInfo.glod-=10000;
			IGamePay._user.gameBuyItem("41");
			IGamePay._user.gameUseItem("41");
		}

		DrawPanelObject.SetActive(true);
		scbObj.SetActive(false);
		DrawPanelView.setInfo(1);
	}
	void chouJiang2()
	{
		if(PlayerPrefs.GetString("cjYuanBao")=="false")
		{
			PlayerPrefs.SetString("cjYuanBao","true");
		}
		else
		{
			GameInfo.userGameInfo.yuanBao-=30;
			IGamePay._user.gameBuyItem("42");
			IGamePay._user.gameUseItem("42");
		}

		scbObj.SetActive(false);
		DrawPanelObject.SetActive(true);
		DrawPanelView.setInfo(2);
	}
	void chouJiang3()
	{
		GameInfo.userGameInfo.yuanBao-=280;
		IGamePay._user.gameBuyItem("40");
		IGamePay._user.gameUseItem("40");
		scbObj.SetActive(false);
		DrawPanelObject.SetActive(true);
		DrawPanelView.setInfo(3);
	}
	public int addEventEnterBtn()
	{

		if(ksBuy!=null&&ksBuy.activeSelf)
		{
			ksBuy.GetComponent<KuaiSuBuy>().addEventEnterBtn(buyOver);
			return 0;
		}
		// Plays the confirm sound for every Enter the popup does not take.
		btnOk.Play();
		if(scbObj.activeSelf)
		{
			// A menu result of -1 leaves the page; 1, 2 and 3 are the gold, yuanBao and ten draws.
			int num=MenuView.addEventEnterBtn();
			switch (num)
			   {
			   case -1:
				return -1;
			   case 1:
				// A free gold draw skips the 10000 check, so it works even with 0 gold.
				if(PlayerPrefs.GetString("cjGlod")=="false")
				{
					chouJiang1();
						return 0;
				}
				if(GameInfo.userGameInfo.glod<10000)
				{
					buyOver=chouJiang1;
					ksBuy=GameInfo.ksBuy(GameObject.Find("CreateObj").transform,1);
				}
				else
				{

					chouJiang1();
				}
					break;
			   case 2:
				if(PlayerPrefs.GetString("cjYuanBao")=="false")
				{
					chouJiang2();
						return 0;
				}
				if(GameInfo.userGameInfo.yuanBao<30)
				{
					buyOver=chouJiang2;
					ksBuy=GameInfo.ksBuy(GameObject.Find("CreateObj").transform,0);
				}
				else
				{
					
					chouJiang2();
				}
					break;
			   case 3:
				if(GameInfo.userGameInfo.yuanBao<280)
				{
					buyOver=chouJiang3;
					ksBuy=GameInfo.ksBuy(GameObject.Find("CreateObj").transform,0);
				}
				else
				{
					
					chouJiang3();
				}
					break;
			   }
		}


		// After a menu draw opens the panel, this check runs in the same key press. setInfo has
		// already hidden ButtonBar, so the panel returns 0 and nothing repeats.
		if(DrawPanelObject.activeSelf)
		{
			if(DrawPanelView.addEventEnterBtn()==-1)
			{
				scbObj.SetActive(true);
				DrawPanelObject.SetActive(false);
			}
		}

		return 0;

	}
	/// <summary>
	/// Esc leaves the page only from the menu. On the panel it closes the panel's popup, or returns
	/// to the menu once ButtonBar is showing.
	/// </summary>
	public int addEscEnterBtn()
	{
		if(ksBuy!=null&&ksBuy.activeSelf)
		{
			ksBuy.GetComponent<KuaiSuBuy>().addEventEscBtn();
			return 0;
		}
		if(scbObj.activeSelf)
		{
			return -1;
		}
		if(DrawPanelObject.activeSelf)
		{
				if(DrawPanelView.ksBuy!=null&&DrawPanelView.ksBuy.activeSelf)
				{
					DrawPanelView.ksBuy.GetComponent<KuaiSuBuy>().addEventEscBtn();
					return 0;
				}
				if(DrawPanelView.ButtonBar.gameObject.activeSelf)
				{
					scbObj.SetActive(true);
					DrawPanelObject.SetActive(false);
				}
				return 0;
			
		}

		return 0;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
