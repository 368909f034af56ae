using UnityEngine;
using UnityEngine.UI;

public class TieJiangTips2 : MonoBehaviour {
	public Text zi1;
	public Text zi2;
	public Text zi3;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Shown after a one-click upgrade stops for lack of gold, with the current level, the level
	/// cap and the gold spent.
	/// </summary>
	public void setInfo(UserZBInfo zb,int glod){
		zi1.text="当前强化等级：LV."+zb.dengJi;
		zi2.text="最高可强化至：LV."+GameInfo.userGameInfo.lv;
		zi3.text="消耗金币："+glod;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
