using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Moves the highlight frame kuang onto the selected entry of btns. Owners read currentNum as
/// the chosen option.
/// </summary>
public class BtnChangeTool : MonoBehaviour
{
	public GameObject kuang;
	public GameObject[] btns;
	public int currentNum =0;
	public int type = 0;
	static Dictionary<string ,int > be;
	// Use this for initialization
	void Start ()
	{
		kuangChange(currentNum);
	}
	
	public int addEventEnterBtn ()
	{

		return currentNum;
	}
	public void addEventdirectionBtn (string str)
	{
		// Vertical lists set type 1 so up and down act as left and right.
		if(type ==1)//左右键调换
		{
			if(str =="up")
			{
				str="left";
			}
			if(str=="down")
			{
				str="right";
			}
		}
		switch(str)
		{
			// Left never wraps. Only one inactive neighbour is skipped, and the index is clamped
			// at 0.
			case "left":
				currentNum--;
				if(currentNum<0){
					currentNum=0;
				}
				if(!btns[currentNum].activeSelf){
					currentNum--;
				}
				if(currentNum<0){
					currentNum=0;
				}
				break;
			// Right clamps at the last entry. If that entry is inactive, the skip steps past the
			// end and wraps to 0. With 3 buttons and btns[2] inactive, moving right from 2
			// lands on 0.
			case "right":
				currentNum++;
				if(currentNum ==btns.Length){
					currentNum=btns.Length-1;
				}
				if(!btns[currentNum].activeSelf){
					currentNum++;
				}
				if(currentNum ==btns.Length){
					currentNum=0;
				}
				break;

		}
		kuangChange(currentNum);
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void setCurrentNum (int num)
	{

		currentNum =num;
		kuangChange(currentNum);
	}
	public void kuangChange (int num)
	{
		kuang.transform.localPosition =btns[num].transform.localPosition;
	}
	
}
