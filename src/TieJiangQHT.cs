/*
 * Runs the enhancement panel. setInfo resets the flags and picks the available buttons. Input goes
 * first to the ksBuy dialog, then to the open tips, then to the button row. Enter runs a single
 * enhance (qiang1Btn) or a one-click enhance (qiang2Btn) and branches on the result code. isQiang
 * blocks input until retAction calls setInfo again.
 */
using UnityEngine;

public class TieJiangQHT : MonoBehaviour {
//****强化****
	public TieJiangQHTLeft left;
	public TieJiangQHTRight right;
	public BtnChangeTool btns;//一键强化-强化-取消
	public bool isQiang;//防止重复点击强化按钮
	public bool isMax;//是否已经到最高等级
	private UserZBInfo myInfo;
	public GameObject tips1;
	public GameObject tips2;
	public GameObject tips3;
	public TieJiangPage page;
	private AudioSource btnOk;
	/// <summary>
	/// Created by GameInfo.ksBuy when a not-enough-gold tip is confirmed; while it is active it
	/// takes every key ahead of the tips and buttons.
	/// </summary>
	private GameObject ksBuy;//一键强化金币不足后弹出
	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no object is named "UIMusicOK", so that object with an
		// AudioSource must exist when Start runs.
		btnOk=GameObject.Find("UIMusicOK").GetComponent<AudioSource>();
	}
	//设置信息
	public void setInfo(UserZBInfo info){
		myInfo=info;
		isMax=false;
		isQiang=false;
		// The equipment level is capped at the player's lv. At the cap, only button index 2 stays
		// reachable (the close action in addEventEnterBtn), and isMax blocks direction keys.
		if(info.dengJi==GameInfo.userGameInfo.lv){
			btns.setCurrentNum(2);
			btns.btns[0].SetActive(false);
			btns.btns[1].SetActive(false);
			isMax=true;
		}else{
			btns.setCurrentNum(0);
			btns.btns[0].SetActive(true);
			btns.btns[1].SetActive(true);
		}
		btns.kuang.SetActive(true);
		left.setInfo(info);
		right.setInfo(info);

	}
	//上下左右
	public void addEventdirectionBtn(string str){
		//一键强化金币不足的弹框
		if(ksBuy!=null&&ksBuy.activeSelf){
			ksBuy.GetComponent<KuaiSuBuy>().addEventdirectionBtn(str);
			return;
		}

		if(tips1.activeSelf){
			tips1.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
			return;
		}
		if(tips2.activeSelf){
			tips2.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
			return;
		}
		if(isQiang)return;
		if(isMax)return;
		btns.addEventdirectionBtn(str);
	}
	//esc enter
	public int addEscEnterBtn(){
		//一键强化金币不足的弹框
		if(ksBuy!=null&&ksBuy.activeSelf){
			ksBuy.GetComponent<KuaiSuBuy>().addEventEscBtn();
			return 0;
		}
		if(tips1.activeSelf){
			tips1.SetActive(false);
			// tips1 only appears after an enhance attempt that left isQiang set without calling
			// retAction, so closing it must call retAction to unlock the panel.
			retAction();
			return 0;
		}
		if(tips2.activeSelf){
			tips2.SetActive(false);
			return 0;
		}
		if(tips3.activeSelf){
			tips3.SetActive(false);
			return 0;
		}
		if(isQiang){
			return 0;
		}
		// -1 means no dialog was open and no enhance was running, so nothing here consumed the
		// escape; every other branch returns 0.
		return -1;
	}
	//当前页按下enter键的响应
	public void addEventEnterBtn(){
		//一键强化金币不足的弹框
		if(ksBuy!=null&&ksBuy.activeSelf){
			ksBuy.GetComponent<KuaiSuBuy>().addEventEnterBtn(null);
			return;
		}

		if(tips1.activeSelf){
			btnOk.Play();
			// A result of 0 closes the tip and opens the quick-buy dialog under "CreateObj"; a
			// result of 1 only closes it. Both refresh through retAction.
			int num = tips1.GetComponent<BtnChangeTool>().addEventEnterBtn();
			if(num==0){
				tips1.SetActive(false);
				retAction();
				ksBuy=GameInfo.ksBuy(GameObject.Find("CreateObj").transform,1);
			}
			if(num==1){
				tips1.SetActive(false);
				retAction();
			}
			return;
		}
		if(tips2.activeSelf){
			btnOk.Play();
			int num = tips2.GetComponent<BtnChangeTool>().addEventEnterBtn();
			if(num==0){//当前数量可实现的最大值
				tips2.SetActive(false);
				ksBuy=GameInfo.ksBuy(GameObject.Find("CreateObj").transform,1);
			}
			if(num==1){
				tips2.SetActive(false);
			}
			return;
		}
		if(tips3.activeSelf){
			btnOk.Play();
			tips3.SetActive(false);
			return;
		}
		if(isQiang)return;
		//强化，取消，一键强化(设置为可选择or不可选择)

		btns.kuang.SetActive(false);
		// The highlight is hidden and isQiang is set before the action runs, so repeated presses
		// are ignored until setInfo restores both.
		isQiang=true;
		switch(btns.addEventEnterBtn()){
		case 0://强化一次
			switch(left.qiang1Btn()){
			// Cases 0 and 1 upgrade nothing, so retAction refreshes the panel and clears isQiang.
			case 0:
				Debug.Log("强化一次返回：0");//位置出错
				retAction();
				break;
			case 1://已经到最高等级
				Debug.Log("强化到最高等级");
				retAction();
				break;
			case 2://播放动画
					Debug.Log("播放动画");
				// When the level actually rises, retAction is handed to TieJiangQHTRZi as a
				// callback instead of being called now, so isQiang stays set until that component
				// invokes it.
				right.zi.GetComponent<TieJiangQHTRZi>().setInfo(retAction);
				right.viewEffect();
					break;
			case 3://金币不足
				Debug.Log("金币不足");
				tips1.SetActive(true);
				tips1.GetComponent<BtnChangeTool>().setCurrentNum(0);
				break;
			}
			break;
		case 1:
			switch(left.qiang2Btn()){
			case 0:
				Debug.Log("强化一次返回：0");//位置出错
				retAction();
				break;
			case 1://已经到最高等级
				Debug.Log("已经到最高等级");
				retAction();
					break;
			case 2://金币不足但强化了
					Debug.Log("金币不足但强化了");
				right.zi.GetComponent<TieJiangQHTRZi>().setInfo(retAction);
				right.viewEffect();
				// tips2 opens alongside the effect and shows the current level, the cap lv and
				// left.xiaoHaoGlod. Closing tips2 does not call retAction because the effect
				// already holds that callback.
				tips2.SetActive(true);
				tips2.GetComponent<BtnChangeTool>().setCurrentNum(0);
				tips2.GetComponent<TieJiangTips2>().setInfo(myInfo,left.xiaoHaoGlod);
					break;
			case 3://强化到了最高等级
					Debug.Log("强化到最高等级");
				right.zi.GetComponent<TieJiangQHTRZi>().setInfo(retAction);
				right.viewEffect();
				tips3.SetActive(true);
				tips3.GetComponent<TieJiangTips3>().setInfo(myInfo,left.xiaoHaoGlod);
					break;
			case 4://金币不足连一级也没有强化
				Debug.Log("金币不足连一级也没有强化");
				tips1.SetActive(true);
				tips1.GetComponent<BtnChangeTool>().setCurrentNum(0);
				break;
			}
			break;
		case 2:
			// isQiang is left true when closing; the next setInfo call clears it.
			btnOk.Play();
			//关闭
			this.gameObject.SetActive(false);
			page.qiangOver();
			break;
		}

	}
	//retAction
	public void retAction(){
		// Hides right.guang and reloads myInfo, so the new level, the button set and both flags
		// are recomputed.
		right.guang.SetActive(false);
		setInfo(myInfo);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
