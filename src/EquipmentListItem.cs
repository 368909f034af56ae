/*
 * One cell of the equipment grid. It binds a UserZBInfo by index from either ZBPai or shenZB,
 * passes that item's id to the ZhuangBeiTong icon, and shows or hides the kuang highlight for
 * selection.
 */
using UnityEngine;

public class EquipmentListItem : MonoBehaviour {
//****装备栏中的小图标****
	public GameObject kuang;
	public ZhuangBeiTong tong;
	public UserZBInfo info;
	// Use this for initialization
	void Start () {
	
	}
	
	//设置
	public void setInfo(int num){
		info=UserConfigure.userZBData.ZBPai[num];
		tong.setInfo(info.id);
	}
	//设置
	public void setInfo2(int num){
		info=UserConfigure.userZBData.shenZB[num];
		tong.setInfo(info.id);
	}
	//选中
	public void viewKuang(){
		kuang.SetActive(true);
	}
	//取消选中
	public void movedKuang(){
		kuang.SetActive(false);
	}
	//每帧调用
	void Update () {
	
	}
}
