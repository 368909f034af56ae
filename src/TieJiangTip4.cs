using UnityEngine;
using UnityEngine.UI;

public class TieJiangTip4 : MonoBehaviour {
//***切换装备栏资源不足提示界面***
	public Text xiaoHao;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Shows the gold cost as the number passed in.
	/// </summary>
	public void setInfo(int glod){
		xiaoHao.text="消耗金币："+glod;
	}
	void Update () {
	
	}
}
