/*
 * Drives the draw menu. Row 0 is MenuButtonBar with its draw buttons, row 1 is the kuang frame,
 * and up or down moves the highlight between the two rows. OnEnable refreshes the price labels
 * each time the menu is shown.
 */
using UnityEngine;
public class ChouJiangSCB : MonoBehaviour {
	public BtnChangeTool MenuButtonBar;
	public GameObject kuang;
	public int currentHang;
	public UnityEngine.UI.Text glod;
	public UnityEngine.UI.Text yuanBao;
	public GameObject tanHao;
	public GameObject tanHao1;
	public GameObject GoldFreeMark;
	public GameObject IngotFreeMark;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable( )
	{
		// A stored "false" shows the free text with tanHao on and GoldFreeMark off; any other
		// value shows the price 10000.
		if(PlayerPrefs.GetString("cjGlod")=="false")
		{
			glod.text="免费";
			tanHao.SetActive(true);
			GoldFreeMark.SetActive(false);
		}
		else
		{
			glod.text="10000";
			tanHao.SetActive(false);
			GoldFreeMark.SetActive(true);
		}
		if(PlayerPrefs.GetString("cjYuanBao")=="false")
		{
			yuanBao.text="免费";
			tanHao1.SetActive(true);
			IngotFreeMark.SetActive(false);
		}
		else
		{
			yuanBao.text="30";
			tanHao1.SetActive(false);
			IngotFreeMark.SetActive(true);
		}
	}
	public void addEventdirectionBtn(string str)
	{
		switch (str) {
		case "left": 
			if(currentHang==0)
			{
				MenuButtonBar.addEventdirectionBtn(str);
			}
			break;
		case "right": 
			if(currentHang==0)
			{
				MenuButtonBar.addEventdirectionBtn(str);
			}
			break;
		case "up": 
			if(currentHang==1)
			{
				currentHang=0;
				kuang.SetActive(false);
				MenuButtonBar.kuang.SetActive(true);
			}
			break;
		case "down": 
			if(currentHang==0)
			{
				currentHang=1;
				kuang.SetActive(true);
				MenuButtonBar.kuang.SetActive(false);
			}
			break;
		}
	}
	/// <summary>
	/// Maps buttons 0, 1 and 2 to results 1, 2 and 3. Row 1 returns -1, which ChouJiangPage passes
	/// on to leave the page.
	/// </summary>
	public int addEventEnterBtn()
	{
		if(currentHang==0)
		{
			if(MenuButtonBar.addEventEnterBtn()==0)
			{
				return 1;
			}
			if(MenuButtonBar.addEventEnterBtn()==1)
			{
				return 2;
			}
			if(MenuButtonBar.addEventEnterBtn()==2)
			{
				return 3;
			}
		}
		if(currentHang==1)
		{
			return -1;
		}
		return 0;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
