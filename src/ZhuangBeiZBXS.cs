/*
 * Shows the equipment list as a five-column grid with a movable selection and a detail panel.
 * setInfo sorts ZBPai, destroys the old cells and builds at most ten. Moving right or down past
 * the last built cell calls newHang to add up to five more. viewKuang highlights the current cell,
 * fills zbsxk with its column and item, and scrolls once the row reaches zhuanNum.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZhuangBeiZBXS : MonoBehaviour {
	public Transform zbView;
	public GameObject shang;
	public GameObject xia;
	public GameObject TJZB;
	public int currentZB;
	public ZhuangBeiShuXingKuang zbsxk;
	public GameObject wuzi;
	private int hang;
	private List<GameObject> objs = new List<GameObject>();
	private int zhuanNum = 1;
	// Use this for initialization
	void Start () {
		zbsxk.gameObject.SetActive (false);
	}
	
	public void setInfo () {
		UserConfigure.userZBData.setZBPaiXu ();
		zbView.localPosition = Vector3.zero;
		currentZB = 0;
		for(int i=0;i<objs.Count;i++){
			Destroy(objs[i]);
		}
		objs.Clear ();
		int num = UserConfigure.userZBData.ZBPai.Count;
		// hang is the last row index; for example, 12 items give (12 - 1) / 5 = 2. The down arrow
		// shows only when hang is above zhuanNum.
		hang = (num - 1) / 5;
		shang.SetActive (false);
		xia.SetActive (true);
		if (hang <= zhuanNum) {
			xia.SetActive (false);
		}
		if(num == 0)
		{
			wuzi.SetActive(true);
			return;
		}
		if(num >= 10)
			num = 10;
		wuzi.SetActive (false);
		for(int i=0;i<num;i++){
			GameObject obj = GameObject.Instantiate(TJZB);
			obj.transform.parent = zbView;
			obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
			// Cell i sits in column i % 5 and row i / 5, 115 units apart from x = -230 and 120
			// down from y = 60; cell 7 lands at (0, -60).
			obj.transform.localPosition = new Vector3(i%5 * 115 - 230, 60 - i/5 *120,0);
			obj.GetComponent<EquipmentListItem>().setInfo(i);
			objs.Add(obj);
		}
		viewKuang ();
	}

	public void addEventdirectionBtn (string str) {
		switch (str) {
		case "left":
			currentZB--;
			if(currentZB == -1)
			{
				currentZB = 0;
				return;
			}
			// The frame leaves the previous cell only after the bound check, so pressing left at
			// cell 0 changes nothing.
			objs[currentZB + 1].GetComponent<EquipmentListItem>().movedKuang();
			viewKuang();
			break;
		case "right":
			currentZB++;
			// Past the last built cell, the next row is built if items remain; otherwise the
			// selection stays on the last cell.
			if(currentZB == objs.Count)
			{
				if(objs.Count < UserConfigure.userZBData.ZBPai.Count)
				{
					newHang();
				}else{
					currentZB = objs.Count - 1;
					viewKuang();
					return;
				}
			}
			objs[currentZB - 1].GetComponent<EquipmentListItem>().movedKuang();
			viewKuang ();
			break;
		case "down":
			objs[currentZB].GetComponent<EquipmentListItem>().movedKuang();
			currentZB = currentZB + 5;
			if(currentZB >= objs.Count)
			{
				if(objs.Count < UserConfigure.userZBData.ZBPai.Count)
				{
					newHang();
				}else{
					currentZB = objs.Count - 1;
					viewKuang();
					return;
				}
			}
			// With 12 items and 10 built, down from 7 targets 12; newHang adds two cells, and the
			// target is clamped to 11.
			if(currentZB >= objs.Count)
			{
				currentZB = objs.Count - 1;
			}
			if(hang <= zhuanNum)
			{
				xia.SetActive(false);
				shang.SetActive(false);
			}else
			{
				xia.SetActive(true);
				shang.SetActive(true);
			}
			// No down arrow on the last row.
			if(currentZB / 5 == hang)
			{
				xia.SetActive(false);
			}
			viewKuang ();
			break;
		case "up":
			objs[currentZB].GetComponent<EquipmentListItem>().movedKuang();
			currentZB = currentZB - 5;
			// Up from the top row undoes the step, so the selection stays put.
			if(currentZB <0)
			{
				currentZB = currentZB + 5;
			}
			if(hang <= zhuanNum)
			{
				xia.SetActive(false);
				shang.SetActive(false);
			}else
			{
				xia.SetActive(true);
				shang.SetActive(true);
			}
			if(currentZB/5 <= zhuanNum)
			{
				shang.SetActive(false);
			}
			viewKuang ();
			break;
		}
	}

	public void newHang () {
		int max = 5;
		int num = objs.Count;
		// Adds a full row of five, or only the items left; with 12 items and 10 built, it adds 2.
		if (UserConfigure.userZBData.ZBPai.Count - num < 5) {
			max = UserConfigure.userZBData.ZBPai.Count - num;
		}
		for(int i=0;i<max;i++){
			GameObject obj = GameObject.Instantiate(TJZB);
			obj.transform.parent = zbView;
			obj.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
			obj.transform.localPosition = new Vector3((num+i)%5 * 115 - 230, 60 - (num+i)/5 *120,0);
			obj.GetComponent<EquipmentListItem>().setInfo(num+i);
			objs.Add(obj);
		}
	}

	public void viewKuang () {
		objs [currentZB].GetComponent<EquipmentListItem> ().viewKuang ();
		zbsxk.gameObject.SetActive (true);
		UserZBInfo uz = objs [currentZB].GetComponent<EquipmentListItem> ().info;
		zbsxk.setInfo(currentZB % 5,uz);
		if(currentZB / 5 >= zhuanNum)
		{
			moveObj ();
		}
	}

	public void removeKuang () {
		zbsxk.gameObject.SetActive (false);
		// Guarded because setInfo builds no cells for an empty list.
		if(objs.Count > 0)
			objs [currentZB].GetComponent<EquipmentListItem> ().movedKuang ();
	}

	private void moveObj () {
		// Scrolls 120 units up for each row beyond zhuanNum; row 3 moves the grid to y = 240.
		iTween.moveTo(zbView.gameObject,0.2f,0f,new Vector3(0,(currentZB /5 -zhuanNum)*120,0));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
