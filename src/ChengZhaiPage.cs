/*
 * Moves a selection frame across buttons 0 to 9, laid out as two rows of five, and reports the
 * pick. addEventdirectionBtn changes currentNum, then setCurrentNum puts kuangKuang on that button
 * and works out the row again; pressing down from the second row switches to a lower area shown by
 * kuang.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChengZhaiPage : MonoBehaviour {
	//所有item的父节点
	public GameObject itemsPage;
	//一页有多少个item
	public int itemsNum=9;
	//一个转折处有多少个item
	public int zhuanNum=2;
	//当前背包的item集合
	private static Dictionary<string,int> ag;
	//所有的按键
	public GameObject[] btns;
	//当前第几个
	public int currentNum=9;
	//确定键
	private AudioSource btnOk;
	//当前按到下面没有
	public bool isDown=false;
	//当前第几行
	private int currentHang;
	public GameObject kuang;
	public GameObject kuangKuang;
	public GameObject[] tanHaos;

	// Use this for initialization
	void Start () {

		btnOk=GameObject.Find("UIMusicOK").GetComponent<AudioSource>();
		kuang.SetActive(false);
		// tanHaos must have at least as many entries as GameInfo.isTanHaos.
		for(int i=0;i<GameInfo.isTanHaos.Length;i++){
			tanHaos[i].SetActive(GameInfo.isTanHaos[i]);
		}
	}

	public void setCurrentNum(){
		kuangKuang.transform.localPosition=btns[currentNum].transform.localPosition;
		currentHang=currentNum/5;
	}

	public void addEventdirectionBtn(string str){
		switch(str){
		case "left":
			if(isDown){return;}
			currentNum--;
			if(currentNum<=0){
				currentNum=0;
			}
			break;
		case "right":
			if(isDown){return;}
			currentNum++;
			if(currentNum>9){
				currentNum=9;
			}
			break;
		case "down":
			// Row 1 is tested before row 0, so one press moves only one step: from 2, down goes to
			// 7, and a second down enters the lower area.
			if(currentHang==1){
				isDown=true;
				kuang.SetActive(true);
				kuangKuang.SetActive(false);
			}
			if(currentHang==0){
				currentHang++;
				currentNum+=5;
			}
			break;
		case "up":
			if(isDown){
				isDown=false;
				kuang.SetActive(false);
				kuangKuang.SetActive(true);
				return;
			}
			if(currentHang==1){
				currentHang--;
				currentNum-=5;
			}
			break;
		}
		if(currentNum>=zhuanNum){
			itweenItems();
		}
		setCurrentNum();
	}



	/// <summary>
	/// Returns -1 while the lower area is selected, otherwise the button index.
	/// </summary>
	public int addEventEnterBtn(){ 
		btnOk.Play();
		if(isDown){
			return -1;
		}else{
			return currentNum;
		}

	}

	public void itweenItems(){

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
