using UnityEngine;
using LitJson;

public class HomeScene : Windows {

	int currentNum;
	public GameObject guang1;
	public GameObject guang2;
	public GameObject exit;
	public AudioSource beginMusic;
	public AudioSource btnMusic;
	private string[] dl7rs = {"DL7R1","DL7Rh"};
	private BtnChangeTool dl7r;
	int user7LiBao;
	public UnityEngine.UI.Text idid;
	public UnityEngine.UI.Text ttt;

	public GameObject gonggao;
	
	void Start () {
		if(!GameInfo.isLoaded)
		{
			#if UNITY_IPHONE
			UnityEngine.iOS.NotificationServices.RegisterForNotifications(UnityEngine.iOS.NotificationType.Badge | UnityEngine.iOS.NotificationType.Alert | UnityEngine.iOS.NotificationType.Sound);
			#endif
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			LoadJsonInfo.LoadJson();
			if(!PlayerPrefs.HasKey("UserGameInfo"))//用户第一次加载
			{
				//用户信息
				JsonData userGameInfo = new JsonData();
				userGameInfo["Id"] = "1";
				userGameInfo["matrix"] = "100001";
				userGameInfo["glod"] = "5000";

				userGameInfo["yuanBao"] = "0";
				userGameInfo["name"] = SystemInfo.deviceUniqueIdentifier;
				userGameInfo["lv"] = "1";
				userGameInfo["jingYan"] = "0";
				userGameInfo["jingYanDan"] = "0";
				userGameInfo["yao1"] = "0";
				userGameInfo["yao2"] = "0";
				userGameInfo["yao3"] = "0";
				userGameInfo["yao4"] = "0";
				userGameInfo["currentMap"] = "81001";

				JsonData userHeroInfo = new JsonData();
				userHeroInfo["hero"] = "100001";
				userHeroInfo["dengJi"] = "1";
				userHeroInfo["exp"] = "0";
				userHeroInfo["hp"] = "-100";
				userHeroInfo["zb"] = "0,0,0,0";

				JsonData userMapInfo = new JsonData();
				userMapInfo["Id"] = "81001";
				userMapInfo["xingZou"] = "";
				userMapInfo["currentPos"] = "";
				userMapInfo["attackPos"] = "";
				userMapInfo["dropPos"] = "";
				PlayerPrefs.SetString("UserGameInfo", "[" + userGameInfo.ToJson() + "]");
				PlayerPrefs.SetString("UserHeroInfo", "[" + userHeroInfo.ToJson() + "]");
				PlayerPrefs.SetString("UserMapInfo", "[" + userMapInfo.ToJson() + "]");
				PlayerPrefs.SetString("UserZBInfo","[]");
				PlayerPrefs.SetString("liBao","");
				PlayerPrefs.SetInt("yuanBaoJF",0);
				PlayerPrefs.SetInt("JiFenLingQu",1);
				PlayerPrefs.Save();
			}
			LoadUserInfo.LoadJson();


			GameInfo.isLoaded = true;
			GameInfo.setUserInfo(1);

			
			CameraJB.shakeCamera();
			//公告弹出
			gonggao.SetActive(true);
			GameInfo.yuanBaoJF = PlayerPrefs.GetInt("yuanBaoJF", 0);
			GameInfo.JiFenLingQu = PlayerPrefs.GetInt("JiFenLingQu", 1);
			
			GameInfo.isTanHaos[4] = true;
			IGamePay._user.youMengInit();
		}
		guang1.SetActive(true);
		guang2.SetActive(false);
		exit.SetActive(false);
	}
	
	public void loadLingJiang()
	{
		string[] timeString = System.DateTime.Now.ToString("yyyy:MM:dd").Split(':');
		if(!PlayerPrefs.HasKey("TimeSystem"))
		{
			PlayerPrefs.SetString("TimeSystem", "0:0:0");
			PlayerPrefs.SetInt("user7LiBao", 0);
			PlayerPrefs.Save();
		}
		string[] lastTime = PlayerPrefs.GetString("TimeSystem").Split(':');
		ttt.text = PlayerPrefs.GetString("TimeSystem");
		idid.text = System.DateTime.Now.ToString("yyyy:MM:dd");
		user7LiBao = PlayerPrefs.GetInt("user7LiBao");

		//月卡
		string timeYueKa = PlayerPrefs.GetString("YueKa","2016:01:01");

		System.DateTime dt;
		System.Globalization.DateTimeFormatInfo dtFormat = new System.Globalization.DateTimeFormatInfo();
		dtFormat.ShortDatePattern = "yyyy:MM:dd";
		dt = System.DateTime.ParseExact(timeYueKa, dtFormat.ShortDatePattern, dtFormat);
		
		System.TimeSpan startXiaoShi = new System.TimeSpan(dt.Ticks);
		System.TimeSpan endXiaoShi = new System.TimeSpan(System.DateTime.Now.Ticks);
		
		System.TimeSpan jiangeShiJian = startXiaoShi.Subtract(endXiaoShi).Duration();
		GameInfo.YueKaCi = 30 - jiangeShiJian.Days;
		if(int.Parse(timeString[0]) > int.Parse(lastTime[0]) || int.Parse(timeString[1]) > int.Parse(lastTime[1]) || int.Parse(timeString[2]) > int.Parse(lastTime[2]))
		{
			PlayerPrefs.SetString("cjGlod","false");
			PlayerPrefs.SetString("cjYuanBao","false");
			if(jiangeShiJian.Days == 0)
			{
				GameInfo.hasYueKa = true;
				GameInfo.todayYK = true;
			}
			else if(jiangeShiJian.Days > 0 && jiangeShiJian.Days < 30)
			{
				GameInfo.hasYueKa = true;
				GameInfo.YueKaCi = 30 - jiangeShiJian.Days;
				GameInfo.todayYK = false;
			}
			GameInfo.setUserCZLBId();
			Debug.Log(user7LiBao);
			GameObject dl7rObj;
			if(user7LiBao > 6)
			{
				dl7rObj = Instantiate(Resources.Load(PathAllStatic.tanChuPath + dl7rs[1], typeof(GameObject))) as GameObject;
			}
			else
			{
				dl7rObj = Instantiate(Resources.Load(PathAllStatic.tanChuPath + dl7rs[0], typeof(GameObject))) as GameObject;
			}
			dl7rObj.transform.parent = GameObject.Find("Canvas").transform;
			dl7rObj.transform.localPosition = Vector3.zero;
			dl7rObj.transform.localScale = Vector3.one;
			dl7r = dl7rObj.GetComponent<BtnChangeTool>();
			int currentNum = user7LiBao%7;
			dl7r.setCurrentNum(currentNum);
			for(int i = 0; i < 7; i++)
			{
				if(i < currentNum)
				{
					dl7r.GetComponent<BtnAllJiHe>().btns[i].interactable = false;
				}
				if(i > currentNum)
				{
					dl7r.GetComponent<BtnAllJiHe>().btns[i].gameObject.SetActive(false);
				}
			}
			
		}
		else
		{
			if(jiangeShiJian.Days < 30)
			{
				GameInfo.hasYueKa = true;
			}
			else
			{
				GameInfo.hasYueKa = false;
			}
			GameInfo.yhczlbID = PlayerPrefs.GetInt("yhczlbID");
		}
	}
	
	public override void addEventdirectionBtn(string str)
	{
		base.addEventdirectionBtn(str);
		if(moveMusic!=null)
		{
			moveMusic.Play();
		}
		if(exit.activeSelf)
		{
			exit.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
			return;
		}
		
		if(dl7r != null && dl7r.gameObject.activeSelf)
		{
			return;
		}
		if(gonggao.activeSelf)
		{
			return;
		}
		switch (str)
		{
			case "right":
				currentNum = currentNum + 1;
                if (currentNum == 2)
				{
	                currentNum = 1;
					return;
                }
				guang1.SetActive(false);
				guang2.SetActive(true);
				break;
			case "left":
				currentNum = currentNum - 1;
                if (currentNum == -1)
				{
	                currentNum = 0;
					return;
                }
				guang1.SetActive(true);
				guang2.SetActive(false);
				break;
		}
	}
	
	public override void addEventEnterBtn()//触摸屏幕
	{
		base.addEventEnterBtn();
		if(exit.activeSelf)
		{
			btnMusic.Play();
			if(exit.GetComponent<BtnChangeTool>().addEventEnterBtn() == 0)
			{
				exit.SetActive(false);
			}
			else
			{
				IGamePay._user.endSend();
				Application.Quit();
			}
			return;
		}
		
		if(dl7r != null && dl7r.gameObject.activeSelf)
		{
			if(user7LiBao > 6)
			{
				switch(user7LiBao%7)
				{
					case 0:
						GameInfo.userGameInfo.yao1 += 3;
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得凝血丹X3");
						break;
					case 1:
						GameInfo.userGameInfo.jingYanDan += 3;
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得经验丸X3");
						break;
					case 2:
						GameInfo.setGlod(2000);
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得2000金币");
						break;
					case 3:
						GameInfo.userGameInfo.yuanBao += 40;
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得40元宝");
						break;
					case 4:
						GameInfo.userGameInfo.yao1 += 3;
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得凝血丹X3");
						break;
					case 5:
						GameInfo.userGameInfo.jingYanDan += 3;
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得经验丸X3");
						break;
					case 6:
						GameInfo.userGameInfo.yuanBao += 100;
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得100元宝");
						break;
				}
			}
			else
			{
				switch(user7LiBao%7)
				{
					case 0:
						GameInfo.setZhuangBei(GameConfigure.zhuangBeiData.getZBInfoForID(110013));
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得装备：七星刀");
						break;
					case 1:
						GameInfo.userGameInfo.yuanBao += 280;
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得280元宝");
						break;
					case 2:
						GameInfo.userGameInfo.yao3 += 5;
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得大还丹X5");
						break;
					case 3:
						GameInfo.setZhuangBei(GameConfigure.zhuangBeiData.getZBInfoForID(130014));
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得装备：连环甲");
						break;
					case 4:
						GameInfo.userGameInfo.jingYanDan += 10;
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得经验丸X10");
						break;
					case 5:
						GameInfo.setZhuangBei(GameConfigure.zhuangBeiData.getZBInfoForID(120014));
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得装备：玄铁盔");
						break;
					case 6:
						GameInfo.setHero(GameConfigure.heroData.getHeroInfoForID(900234));
						GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得英雄：步练师");
						break;
				}
			}
			user7LiBao++;
			PlayerPrefs.SetInt("user7LiBao",user7LiBao);
			PlayerPrefs.SetString("TimeSystem",System.DateTime.Now.ToString("yyyy:MM:dd"));
			GameInfo.setUserMapInfo();
			GameInfo.setUserHeroInfo();
			GameInfo.setUserGameInfo();
			GameInfo.setUserZBInfo();
			
			PlayerPrefs.Save();
			Destroy(dl7r.gameObject);
			return;
		}

		if(gonggao.activeSelf)
		{
			gonggao.SetActive(false);
			loadLingJiang();
			return;
		}

		switch (currentNum)
		{
			case 0:
				beginMusic.Play();
				GameInfo.nextScene = "MapScene";
				Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
			    break;
			case 1:
				btnMusic.Play();
				exit.SetActive(true);
				exit.GetComponent<BtnChangeTool>().setCurrentNum(1);
				break;
		}
	}
	
	public override void addEventEscBtn()
	{
		base.addEventEscBtn();
		if(dl7r != null && dl7r.gameObject.activeSelf)
		{
			return;
		}
		if(exit.activeSelf)
		{
			exit.SetActive(false);
			return;
		}

		if(gonggao.activeSelf)
		{
			gonggao.SetActive(false);
			loadLingJiang();
			return;
		}
		
		exit.SetActive(true);
		exit.GetComponent<BtnChangeTool>().setCurrentNum(1);
	}
	
	void OnDisable()
	{
		GameInfo.setUserMapInfo();
		GameInfo.setUserHeroInfo();
		GameInfo.setUserGameInfo();
		GameInfo.setUserZBInfo();
		PlayerPrefs.Save();
	}
	
	void Update () {

	}
	
}
