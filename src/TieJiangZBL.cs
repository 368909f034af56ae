/*
 * Shows owned equipment in a grid of 5 columns, with shenZB items first and ZBPai items after
 * them. setZBL sorts both lists and builds at most 15 cells. newHang adds up to one more row
 * whenever navigation runs past the last built cell. currentZB indexes objs; viewKuang highlights
 * that cell and scrolls listRoot. The shang and scrollDownButton hints depend on hang, the index
 * of the last row.
 */
using UnityEngine;
using System.Collections.Generic;

public class TieJiangZBL : MonoBehaviour {
//****单个装备栏界面***
	public Transform listRoot;
	public GameObject shang;
	public GameObject scrollDownButton;
	/// <summary>
	/// Row index from which scrolling begins, so rows 0 to 2 are visible without scrolling.
	/// </summary>
	private int zhuanNum=2;
	private List<GameObject> objs = new List<GameObject>();
	public GameObject itemPrefab;//预制体
	public GameObject emptyHint;
	private int hang;
	public int currentZB;
	
	/// <summary>
	/// After an enhance, this re-sorts both lists and rebinds the existing cells in place with the
	/// same shenZB-first split; no cells are added or removed.
	/// </summary>
	public void qiangOver(){
		UserConfigure.userZBData.setZBPaiXu();
		UserConfigure.userZBData.setShenZBPaiXu();
		int shenZBNum=UserConfigure.userZBData.shenZB.Count;
		for(int i=0;i<objs.Count;i++){
			if(i<shenZBNum){
				objs[i].GetComponent<EquipmentListItem>().setInfo2(i);
			}else{
				objs[i].GetComponent<EquipmentListItem>().setInfo(i-shenZBNum);
			}
		}
	}
	//设置装备栏，一块添加
	public void setZBL(){
		UserConfigure.userZBData.setZBPaiXu();
		UserConfigure.userZBData.setShenZBPaiXu();
		// The scroll offset and selection are reset before the old cells are destroyed, so a
		// rebuild always starts at the top.
		listRoot.localPosition=Vector3.zero;
		currentZB=0;
		for(int a=0;a<objs.Count;a++){
			Destroy(objs[a]);
		}
		objs.Clear();
		int zbPaiNum = UserConfigure.userZBData.ZBPai.Count;
		int	shenZBNum = UserConfigure.userZBData.shenZB.Count;
		// The last row's index, so for example 12 or 15 items give hang 2.
		hang=(zbPaiNum+shenZBNum-1)/5;
		shang.SetActive(false);
		scrollDownButton.SetActive(true);
		if(hang<=zhuanNum){
			scrollDownButton.SetActive(false);
		}
		// With nothing to show, it returns before viewKuang, which would index objs[0].
		if(zbPaiNum==0&&shenZBNum==0){
			emptyHint.SetActive(true);
			return;
		}else{
			emptyHint.SetActive(false);
		}
		//添加装备栏
		int num=0;
		// Only the first three rows are created here; the rest come from newHang during
		// navigation.
		num=UserConfigure.userZBData.ZB.Count;
		if(num>=15)num=15;
		for(int i=0;i<num;i++){
			GameObject ob = Instantiate(itemPrefab);
			ob.transform.parent=listRoot;
			ob.transform.localScale=new Vector3(0.9f,0.9f,0.9f);
			// Column i%5 gives x = col*132-264 (from -264 to 264), and row i/5 gives y =
			// 132-row*132. For example, i=7 is column 2, row 1, at (0,0).
			ob.transform.localPosition=new Vector3((i%5)*132-264,132-(i/5)*132,0);
			if(i<shenZBNum){
				ob.GetComponent<EquipmentListItem>().setInfo2(i);
			}else{
				ob.GetComponent<EquipmentListItem>().setInfo(i-shenZBNum);
			}
			objs.Add(ob);
		}
		viewKuang();
	}
	//添加新的一排
	public void newHang(){
		int addNum=5;
		int num=objs.Count;
		// When fewer than 5 items remain, only the remainder is added; for example, 23 items with
		// 20 cells already built adds 3.
		if(UserConfigure.userZBData.ZB.Count-num<5){
			addNum=UserConfigure.userZBData.ZB.Count-num;
		}
		for(int i=0;i<addNum;i++){
			GameObject ob = Instantiate(itemPrefab);
			ob.transform.parent=listRoot;
			ob.transform.localScale=new Vector3(0.9f,0.9f,0.9f);
			ob.transform.localPosition=new Vector3(((num+i)%5)*132-264,132-((num+i)/5)*132,0);
			// num+i is the global index: below shenZB.Count it maps into shenZB, and above that it
			// is offset into ZBPai.
			if(num+i<UserConfigure.userZBData.shenZB.Count){
				ob.GetComponent<EquipmentListItem>().setInfo2(num+i);
			}else{
				ob.GetComponent<EquipmentListItem>().setInfo(num+i-UserConfigure.userZBData.shenZB.Count);
			}
			objs.Add(ob);
		}
	}

	//上下左右
	public void addEventdirectionBtn(string str){
		switch(str){
		case "left":
			currentZB--;
			// Pressing left at index 0 keeps the selection and only re-highlights it.
			if(currentZB==-1){
				currentZB=0;
				viewKuang();
				return;
			}else{
				// The previous selection is the cell one to the right, so its highlight is removed
				// there.
				objs[currentZB+1].GetComponent<EquipmentListItem>().movedKuang();
				viewKuang();
			}
			break;
		case "right":
			currentZB++;
			// Moving right past the last cell loads the next row if more equipment exists;
			// otherwise the selection clamps to the last cell.
			if(currentZB==objs.Count){
				if(objs.Count<UserConfigure.userZBData.ZB.Count){
					newHang();
				}else{
					currentZB=objs.Count-1;
					viewKuang();
					return;
				}
			}
			objs[currentZB-1].GetComponent<EquipmentListItem>().movedKuang();
			viewKuang();
			break;
		case "down":
			objs[currentZB].GetComponent<EquipmentListItem>().movedKuang();
			currentZB=currentZB+5;
			// Down moves 5 cells. For example, with 15 cells and 17 items, moving down from 12
			// gives 17; newHang adds 2 cells, and the check below clamps the selection to 16.
			if(currentZB>=objs.Count){
				if(objs.Count<UserConfigure.userZBData.ZB.Count){
					newHang();
				}else{
					currentZB=objs.Count-1;
					viewKuang();
					return;
				}
			}
			if(currentZB>=objs.Count){
				currentZB=objs.Count-1;
			}
			if(hang<=zhuanNum){
				scrollDownButton.SetActive(false);
				shang.SetActive(false);
			}else{
				scrollDownButton.SetActive(true);
				shang.SetActive(true);
			}
			// On the last row, the down hint is hidden.
			if(currentZB/5==hang){
				scrollDownButton.SetActive(false);
			}
			viewKuang();
			break;
		case "up":
			objs[currentZB].GetComponent<EquipmentListItem>().movedKuang();
			currentZB=currentZB-5;
			// Up from the top row undoes the move and keeps the same cell.
			if(currentZB<0){
				currentZB=currentZB+5;
				viewKuang();
				return;
			}
			if(hang<=zhuanNum){
				scrollDownButton.SetActive(false);
				shang.SetActive(false);
			}else{
				scrollDownButton.SetActive(true);
				shang.SetActive(true);
			}
			// While the selection is within the first zhuanNum+1 rows, the list is not scrolled,
			// so the up hint is hidden.
			if(currentZB/5<=zhuanNum){
				shang.SetActive(false);
			}
			viewKuang();
			break;
		}
	}

	//移动装备栏
	private void moveObj(){
		// Scrolls 132 per row, the cell spacing. It starts once the selection reaches row
		// zhuanNum.
		iTween.moveTo(listRoot.gameObject,0.2f,0f,new Vector3(0,(currentZB/5-zhuanNum)*132,0));
	}
	//取消选中
	public void removeKuang(){
		if(objs.Count>0){
			objs[currentZB].GetComponent<EquipmentListItem>().movedKuang();
		}
	}
	//选中
	public void viewKuang(){
		objs[currentZB].GetComponent<EquipmentListItem>().viewKuang();
		// Scrolling starts at row zhuanNum; for example, row 3 moves listRoot to y=132, one row
		// up.
		if(currentZB/5>=zhuanNum){
			moveObj();
		}
	}
	//选中单个
	public void viewKuang(int id){
		// Selects the cell whose info.id matches; if several match, the last one wins. If none
		// matches, currentZB keeps its old value.
		for(int i=0;i<objs.Count;i++){
			if(objs[i].GetComponent<EquipmentListItem>().info.id==id){
				currentZB=i;
			}
		}
		viewKuang();
	}
	/// <summary>
	/// Reads the selected cell, so objs must not be empty.
	/// </summary>
	public UserZBInfo getUserZBInfoForCurrent(){
		return objs[currentZB].GetComponent<EquipmentListItem>().info;
	}

	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
