/*
 * Bridges the game to an Android payment and ad layer and posts play statistics to a web endpoint.
 * Awake keeps the first instance in the static _user. Start gets the Unity activity, registers a
 * fixed item catalogue once per process, and starts a nine-second heartbeat. pay stores the item
 * and callback and asks the activity to charge; results come back through PayOk or PaySB. Each
 * stats method builds a form with gameid, userid, devid and platformid and posts it through
 * myUpInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IGamePay : MonoBehaviour {
	/// <summary>
	/// The first instance wins; later instances leave it unchanged, so callers that use _user reach
	/// the earliest IGamePay.
	/// </summary>
	public static IGamePay _user = null;
	private AndroidJavaObject activity;
	private string itemCoode;
	private System.Action payBack;
	public bool isBuy;
	/// <summary>
	/// Static so setItemsInfo adds the fixed catalogue only once per process, even when this
	/// component is created again in a later scene.
	/// </summary>
	public static bool isload;
	private ItemsInfo info;
	private string platformid = "5";//平台id
	private string gameid = "30";//游戏id
	/// <summary>
	/// Pending video reward: 10 after a successful ad start and 0 otherwise; ADClosed pays out on
	/// "closed" only when it is non-zero.
	/// </summary>
	private int YuGlod = 0;
	// Use this for initialization
	void Start () {
		// Both branches register items, but only Android gets the activity; init and every native
		// call are skipped while it is null.
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jcls = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			activity = jcls.GetStatic<AndroidJavaObject> ("currentActivity");
			setItemsInfo ();
		}else{
			setItemsInfo ();
		}
		StartCoroutine(myUpdate());//每9秒执行一次 检验是否在线
	}
	private void setItemsInfo (){
		if (IGamePay.isload == false) {
			IGamePay.isload = true;
			// Each entry is "name,code,price", parsed by ItemsInfo.setInfo and keyed by its code.
			ItemsInfo igpi = new ItemsInfo ();
			igpi.setInfo("首充礼包,PD123G2016120501,9.9");
			GameInfo.items.Add("PD123G2016120501",igpi);
			ItemsInfo igpi4 = new ItemsInfo ();
			igpi4.setInfo("超值礼包,PD123G2016120502,30");
			GameInfo.items.Add("PD123G2016120502",igpi4);
			ItemsInfo igpi5 = new ItemsInfo ();
			igpi5.setInfo("元宝组合（小）,PD123G2016120503,5");
			GameInfo.items.Add("PD123G2016120503",igpi5);
			ItemsInfo igpi6 = new ItemsInfo ();
			igpi6.setInfo("元宝组合（大）,PD123G2016120504,30");
			GameInfo.items.Add("PD123G2016120504",igpi6);
			ItemsInfo igpi7 = new ItemsInfo ();
			igpi7.setInfo("限时礼包,PD123G2016120505,30");
			GameInfo.items.Add("PD123G2016120505",igpi7);
			ItemsInfo igpi8 = new ItemsInfo ();
			igpi8.setInfo("月卡,PD123G2016120506,20");
			GameInfo.items.Add("PD123G2016120506",igpi8);
			ItemsInfo igpi9 = new ItemsInfo ();
			igpi9.setInfo("元宝组合（超大）,PD123G2016120507,300");
			GameInfo.items.Add("PD123G2016120507",igpi9);
			init();
		}
	}

	void Awake (){
		if (_user == null) {
			_user = this;
		}
	}

	public void getUserInfo (){
		if (activity != null) {
		}
	}
	private void init () {
		if (activity != null) {
			activity.Call("init", "YOUR_APP_ID", "YOUR_APP_KEY");
		}
	}

	public void tanKuang (string zi){
		GameInfo.tanKuang (GameObject.Find ("Canvas").transform, zi);
	}

	public void textLog (string str){
		if (str == "初始化失败") {
			Debug.Log (str);
		}
		if (str == "shiBai") {
			isBuy = false;
		}
	}

	/// <summary>
	/// payBack runs before changeRemain reads yuanBao, so the reported balance includes whatever
	/// the callback changed; the user data is then written and saved.
	/// </summary>
	public void PayOk (string str){
		isBuy = false;
		payBack ();
		if(Application.platform == RuntimePlatform.Android)
		{
			Umeng.GA.Pay(info.price,21,info.Name,1,info.price);
		}

		payOkSend();
		changeRemain ();
		GameInfo.setUserGameInfo ();
		GameInfo.setUserHeroInfo ();
		GameInfo.setUserMapInfo ();
		GameInfo.setUserZBInfo ();
		PlayerPrefs.Save ();
	}

	public void youMengInit (){
		if (Application.platform == RuntimePlatform.Android) {
			Umeng.GA.ProfileSignIn(GameInfo.userGameInfo.name);
			Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY","沙发");
			Umeng.Analytics.SetLogEnabled(false);
		}
		// Sends through _user rather than this, so the start event always comes from the first
		// instance.
		_user.startSend ();
	}

	public void PaySB (string str){
		isBuy = false;
	}

	/// <summary>
	/// isBuy stays true until PayOk, PaySB or a "shiBai" textLog clears it.
	/// </summary>
	public void pay (string _str,System.Action back){
		isBuy = true;
		itemCoode = _str;
		payBack = back;
		// info is kept because PayOk and payOkSend read its price and name after the purchase
		// returns.
		info = GameInfo.getItemInfoForKey (_str);
		if (Application.platform == RuntimePlatform.Android) {			
			if(activity != null){
				activity.Call("userBuy",info.price,info.Name);
			}
		}else{
			// Outside Android the purchase completes at once, with no native charge.
			PayOk (string.Empty);
		}
	}

	public void ADSplash () {
		YuGlod = 0;
		if(activity != null){
			activity.Call("viewAdVideo","YOUR_VIDEO_AD_ID");
			Umeng.GA.Use("广告播放",1,1);
		}
	}

	public void ADViewInterstitial () {
		if(activity != null){
			activity.Call("viewInterstitialView","YOUR_INTERSTITIAL_AD_ID");
			Umeng.GA.Use("kp播放",1,1);
		}
	}

	/// <summary>
	/// "success" sets a 10-yuanBao reward, "faild" and "click" clear it, and "closed" pays only if
	/// it is still set. For example, success then closed adds 10, while success, click, closed adds
	/// nothing.
	/// </summary>
	public void ADClosed (string str){
		switch (str) {
		case "success":
			tanKuang("开始广告");
			YuGlod = 10;
			break;
		case "faild":
			tanKuang("暂时木有广告了");
			YuGlod = 0;
			break;
		case "closed":
			if(YuGlod == 0)
				break;
			gameGetItem("39");
			tanKuang("获得10元宝");
			GameInfo.userGameInfo.yuanBao += 10;
			GameInfo.setUserGameInfo();
			PlayerPrefs.Save();
			break;
		case "click":
			tanKuang("坚持到倒计时结束才有元宝拿哦");
			YuGlod = 0;
			break;
		}
	}

	public void ADInterstitialClosed (string str) {
		// str is the reward count, and int.Parse throws on non-numeric text. "0" shows the
		// keep-watching message; "3" adds 3 yuanBao.
		if(int.Parse(str) == 0)
		{
			tanKuang("坚持到倒计时结束才有元宝拿哦");
		}else{
			tanKuang("成功观看了"+str+"次,获得"+int.Parse(str)+"元宝");
			GameInfo.userGameInfo.yuanBao += int.Parse(str);
			gameGetItem("55");
			GameInfo.setUserGameInfo();
			PlayerPrefs.Save();
		}
	}

	public void noInterstitial (string str) {
		tanKuang("暂时木有广告了");
	}

	public void userInfo (string userCode){
		// int.Parse throws if userCode is not a whole number.
		GameInfo.YunBi = int.Parse (userCode);
	}

	/// <summary>
	/// Adds an entry from a "name,code,price" string only when its upper-cased code is new, then
	/// overrides the name for known codes. Existing entries stay unchanged.
	/// </summary>
	public void ItemsInfo (string itemsInfo){
			ItemsInfo igpi = new ItemsInfo ();
			igpi.setInfo(itemsInfo);
			ItemsInfo igpi1;
			if(GameInfo.items.TryGetValue(igpi.product_code,out igpi1) == false){
				GameInfo.items.Add(igpi.product_code,igpi);
				switch (igpi.product_code){
				case "PD123G2016120501":
					igpi.Name = "首充礼包";
					break;
				case "PD123G2016120502":
					igpi.Name = "超值礼包";
					break;
				case "PD123G2016120503":
					igpi.Name = "元宝组合（小）";
					break;
				case "PD123G2016120504":
					igpi.Name = "元宝组合（大）";
					break;
				case "PD123G2016120505":
					igpi.Name = "限时礼包";
					break;
				case "PD123G2016120506":
					igpi.Name = "超值月卡";
					break;
				}
			}
	}

	// Update is called once per frame
	void Update () {
	}

	public void startSend(){//游戏开始
		WWWForm form=new WWWForm();
		form.AddField("gameid",gameid);
		form.AddField("userid",GameInfo.userGameInfo.name);
		form.AddField("devid",SystemInfo.deviceUniqueIdentifier);
		form.AddField("platformid",platformid);
		form.AddField("remain",GameInfo.userGameInfo.yuanBao);
		form.AddField("state","begin");
		form.AddField("rolelevel",GameInfo.userGameInfo.lv);
		StartCoroutine(myUpInfo(form));
	}

	public void endSend(){//游戏结束
		WWWForm form=new WWWForm();
		form.AddField("gameid",gameid);
		form.AddField("userid",GameInfo.userGameInfo.name);
		form.AddField("devid",SystemInfo.deviceUniqueIdentifier);
		form.AddField("platformid",platformid);
		form.AddField("state","end");
		StartCoroutine(myUpInfo(form));
	}

	public void result(int type){//胜利 失败
		WWWForm form=new WWWForm();
		form.AddField("gameid",gameid);
		form.AddField("userid",GameInfo.userGameInfo.name);
		form.AddField("devid",SystemInfo.deviceUniqueIdentifier);
		form.AddField("platformid",platformid);
		form.AddField("result",type);
		StartCoroutine(myUpInfo(form));
	}

	public void levelUp (){//记录玩家当前等级
		WWWForm form=new WWWForm();
		form.AddField("gameid",gameid);
		form.AddField("userid",GameInfo.userGameInfo.name);
		form.AddField("devid",SystemInfo.deviceUniqueIdentifier);
		form.AddField("platformid",platformid);
		form.AddField("rolelevel",GameInfo.userGameInfo.lv);
		StartCoroutine(myUpInfo(form));
	}

	/// <summary>
	/// Reports a recharge along with the yuanBao balance at the time of the call.
	/// </summary>
	public void changeRemain (){
		WWWForm form=new WWWForm();
		form.AddField("behaviorType","Recharge");//行为类型
		form.AddField("gameid",gameid);
		form.AddField("userid",GameInfo.userGameInfo.name);
		form.AddField("devid",SystemInfo.deviceUniqueIdentifier);
		form.AddField("platformid",platformid);
		form.AddField("RMB","55");
		form.AddField("remain",GameInfo.userGameInfo.yuanBao);
		StartCoroutine(myUpInfo(form));
	}

	public void gameBuyItem (string id){
		WWWForm form=new WWWForm();
		form.AddField("behaviorType","BuyProps");//行为类型
		form.AddField("gameid",gameid);
		form.AddField("userid",GameInfo.userGameInfo.name);
		form.AddField("devid",SystemInfo.deviceUniqueIdentifier);
		form.AddField("platformid",platformid);
		form.AddField("remain",GameInfo.userGameInfo.yuanBao);
		form.AddField("PropId",id);
		StartCoroutine(myUpInfo(form));
	}

	public void gameGetItem (string id){
		WWWForm form=new WWWForm();
		form.AddField("behaviorType","GetProps");//行为类型
		form.AddField("gameid",gameid);
		form.AddField("userid",GameInfo.userGameInfo.name);
		form.AddField("devid",SystemInfo.deviceUniqueIdentifier);
		form.AddField("platformid",platformid);
		form.AddField("PropId",id);
		StartCoroutine(myUpInfo(form));
	}

	public void gameUseItem (string id){
		WWWForm form=new WWWForm();
		form.AddField("behaviorType","UseProps");//行为类型
		form.AddField("gameid",gameid);
		form.AddField("userid",GameInfo.userGameInfo.name);
		form.AddField("devid",SystemInfo.deviceUniqueIdentifier);
		form.AddField("platformid",platformid);
		form.AddField("PropId",id);
		StartCoroutine(myUpInfo(form));
	}
	
	public void payOkSend(){//充值成功返回  
		WWWForm form=new WWWForm();
		form.AddField("gameid",gameid);
		form.AddField("userid",GameInfo.userGameInfo.name);
		form.AddField("devid",SystemInfo.deviceUniqueIdentifier);
		form.AddField("platformid",platformid);
		form.AddField("pay",info.price+"");
		StartCoroutine(myUpInfo(form));
	}

	/// <summary>
	/// The response body is ignored; only a failed request is logged.
	/// </summary>
	private IEnumerator myUpInfo(WWWForm form){
		WWW w = new WWW("http://stats.example/dc.php",form);
		yield return w;
		if(w.error != null)
		{
			Debug.Log ("error");
		}
		StopCoroutine("myUpInfo");
	}

	/// <summary>
	/// Runs for the component's lifetime. Each pass waits for the request to finish and then 9 more
	/// seconds, so the period is 9 s plus the request time.
	/// </summary>
	private IEnumerator myUpdate(){
		while(true){
			WWWForm form=new WWWForm();
			form.AddField("gameid",gameid);
			form.AddField("userid",GameInfo.userGameInfo.name);
			form.AddField("devid",SystemInfo.deviceUniqueIdentifier);
			form.AddField("platformid",platformid);//平台ID
			form.AddField("state","wait");//发送是否在线包
			WWW w=new WWW("http://stats.example/dc.php",form);//开启WWW发送表单 并接收返回值   
				//不加表单即为 GET 加表单即为 POST
			yield return w;
			if(w.error!=null)
			{
				print("错误:"+w.error);
			}
			yield return new WaitForSeconds(9);
		}
	}
}

public class ItemsInfo{
	public double price;
	public string Name = string.Empty;
	public string product_code = string.Empty;

	/// <summary>
	/// Needs at least three comma-separated fields; fewer throw IndexOutOfRangeException, and a
	/// non-numeric price throws FormatException. The code is upper-cased so it matches the
	/// catalogue keys.
	/// </summary>
	public void setInfo (string str){
		string[] strs = str.Split (',');
		Name = strs [0].ToString ();
		product_code = strs [1].ToUpper();
		price = double.Parse(strs [2]);
	}
}
