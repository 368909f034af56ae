/*
 * Shows the value gift pack chosen by GameInfo.yhczlbID. It activates the matching
 * YouHuiChaoZhiZB, and for pack types 1 and 3 it spawns the hero model under UICamera. A countdown
 * to the next midnight is redrawn about once per second. When the countdown reaches zero,
 * GameInfo.setUserCZLBId picks the next pack and the view is rebuilt.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
public class YouHuiChaoZhi : MonoBehaviour {
//***优惠-超值礼包***
	public Text downTime;
	public Text lbName;
	public YouHuiChaoZhiZB[] typeZBs;
	private DateTime dt;
	private DateTime dt2;
	private float LastTime;
	private Transform UICamera;
	private GameObject obj;
	// Use this for initialization
	void Start () {
		UICamera=GameObject.Find("UICamera").transform;
		dt=System.DateTime.Now;
		dt2=dt.AddDays(1);
		viewTimeText();
		viewTypeInfo();
	}

	//设置类型
	private void viewTypeInfo(){
		addEscEnterBtn();
		for(int a=0;a<typeZBs.Length;a++){
			typeZBs[a].gameObject.SetActive(false);
		}
		GiftInfo info = GameConfigure.giftData.getGiftInfoForID(GameInfo.yhczlbID);
		// gifttype is a 1-based index into typeZBs. Types 1 and 3 store the hero id as the first
		// giftitem.
		typeZBs[info.gifttype-1].gameObject.SetActive(true);
		typeZBs[info.gifttype-1].setInfo(info);
		if(info.gifttype==1||info.gifttype==3){
			setHero(int.Parse(info.giftitem[0]));
		}
		lbName.text=info.giftname;
	}

	//改变下次是什么礼包
	private void bian(){
		GameInfo.setUserCZLBId();
		dt=System.DateTime.Now;
		dt2=dt.AddDays(1);
	}
	//设置时间
	private void viewTimeText(){
		LastTime = Time.time;
		dt=System.DateTime.Now;
		// dt2 is one day after the time it was set, so dt2.Date is the following midnight. For
		// example, at 22:30:15 the text reads "1:29:45"; fields are not zero-padded.
		TimeSpan dt2_1 = new TimeSpan(dt2.Date.Ticks);
		TimeSpan dt1_1 = new TimeSpan(dt.Ticks);
		TimeSpan ts = dt2_1.Subtract(dt1_1).Duration();
		downTime.text=(ts.Hours)+":"+(ts.Minutes)+":"+(ts.Seconds);
		if(ts.Hours<=0&&ts.Minutes<=0&&ts.Seconds<=0){
			changeLBView();
		}
	}

	//不再显示当前界面
	void OnDisable(){
		// Destroys the spawned hero model whenever the view is hidden, so it does not stay under
		// UICamera.
		addEscEnterBtn();
	}

	public void addEscEnterBtn(){
		if(obj!=null){
			Destroy(obj);
		}
	}

	//改变礼包
	public void changeLBView(){
		bian();
		viewTypeInfo();
	}

	//设置预制体英雄
	private void setHero(int id){
		if(obj!=null){
			Destroy(obj);
		}
	    HeroInfo hero = GameConfigure.heroData.getHeroInfoForID(id);
		obj = Instantiate(Resources.Load(PathAllStatic.hero+hero.tieTu,typeof(GameObject))as GameObject);
		obj.transform.parent=UICamera;
		obj.transform.localPosition=new Vector3(-6.81f,-1.78f,2f);
		obj.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
		obj.transform.localRotation=Quaternion.Euler(new Vector3(0,180,0));
	}

	// Update is called once per frame
	void Update () {
		// The time is redrawn once more than one second has passed since the last draw, not on
		// every frame.
		if(Time.time>LastTime+1f){
			viewTimeText();
		}
	}
}
