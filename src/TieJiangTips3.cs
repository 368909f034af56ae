using UnityEngine;
using UnityEngine.UI;

public class TieJiangTips3 : MonoBehaviour {
	public Text zi1;
	public Text zi2;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Shown when a one-click upgrade reaches the cap.
	/// </summary>
	public void setInfo(UserZBInfo zb,int glod){
		zi1.text="当前强化等级：LV."+zb.dengJi;
		zi2.text="消耗金币："+glod;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
