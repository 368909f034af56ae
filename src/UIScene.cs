using UnityEngine;

/// <summary>
/// City scene: opens its CreateObjPage at nowPageNum and hands it the keys; when the city page
/// closes it goes back to the map.
/// </summary>
public class UIScene : Windows {
	//-1城寨 3抽奖 6铁匠
	public static int nowPageNum = -1;
	public CreateObjPage createObj;

	void Start () {
		createObj.init(nowPageNum);
	}

	public override void addEventdirectionBtn (string str)
	{
		base.addEventdirectionBtn(str);
		if(!isControllable){return;}
		createObj.addEventdirectionBtn(str);
	}

	public override void addEventEnterBtn ()
	{
		base.addEventEnterBtn();
		if(!isControllable){return;}
		if(createObj.addEventEnterBtn() == -1){
			goMap();
		}
	}

	public override void addEventEscBtn ()
	{
		base.addEventEscBtn();
		if(!isControllable){return;}
		if(createObj.addEscEnterBtn() == -1){
			goMap();
		}
	}

	//回到地图
	void goMap(){
		isControllable = false;
		GameInfo.nextScene = "MapScene";
		Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
	}

	void OnDisable(){
		GameInfo.setUserMapInfo();
		GameInfo.setUserHeroInfo();
		GameInfo.setUserGameInfo();
		GameInfo.setUserZBInfo();
		PlayerPrefs.Save();
	}
}
