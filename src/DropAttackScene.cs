/*
 * Runs a fight against a drop chest. Awake loads the data if needed, puts the chest prefab under
 * diRen and passes the drop info to attackCon. Each enter press does one of three things: leaves
 * for MapScene if the result page is showing, shows the loss page when getAttackType returns 0, or
 * plays the chest's die animation, whose callback JieSuan shows the win page. User data is saved
 * to PlayerPrefs when the object is disabled.
 */
using UnityEngine;

public class DropAttackScene : Windows {
	
	GameObject dir;
	public AttackController attackCon;
	DropInfo info;
	public GameObject winOrLose;
	int attackType;
	public AudioSource bgMusic;
	public Transform diRen;
	
	void Start () {
	}
	
	void OnDisable()
	{
		GameInfo.setUserGameInfo();
		GameInfo.setUserHeroInfo();
		GameInfo.setUserMapInfo();
		GameInfo.setUserZBInfo();
		
		PlayerPrefs.Save();
	}

	void Awake()
	{
		if(!GameInfo.isLoaded)
		{
			LoadJsonInfo.LoadJson();
			LoadUserInfo.LoadJson();
			GameInfo.isLoaded = true;
			GameInfo.setUserInfo(1);
		}
		Debug.Log(GameInfo.dropId);
		info = GameConfigure.dropData.getDropInfoForID(GameInfo.dropId);
		dir = Instantiate(Resources.Load(PathAllStatic.hero + info.tieTu,typeof(GameObject))) as GameObject;
		dir.transform.parent = diRen;
		dir.transform.localPosition = Vector3.zero;
		attackCon.resetInfo(info);
		attackCon.isBegin = true;
	}
	
	public override void addEventEnterBtn()
	{
		base.addEventEnterBtn();
		if(winOrLose.activeSelf)
		{
			isControllable = false;
			winOrLose.SetActive(false);
			GameInfo.nextScene = "MapScene";
			Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
			return;
		}
		if(!isControllable)
		{
			return;
		}
		if(attackCon.isAttack)
		{
			return;
		}
		attackType = attackCon.getAttackType();
		if(attackType == 0)
		{
			Debug.Log("失败");
			winOrLose.SetActive(true);
			winOrLose.GetComponent<WinPage>().setInfo2();
			return;
		}
		dir.GetComponent<BaoXiangInfo>().die(JieSuan);
	}
	
	public void JieSuan()
	{
		bgMusic.Stop();
			
		winOrLose.SetActive(true);
		// attackType is at least 1 here, so WinPage receives it shifted to start at 0.
		winOrLose.GetComponent<WinPage>().setInfo(attackType - 1,1,info);
	}

	void Update () {	
	}
}
