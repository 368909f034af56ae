/*
 * A two-row chooser. Row 0 is the BtnChangeTool button row, and row 1 is a single item framed by
 * btnKuang. OnEnable resets to row 0 on the first button. Up and down switch rows only at the
 * edges; other moves go to the button row.
 */
using UnityEngine;

public class XiaoFeiYinDao : MonoBehaviour {

	public BtnChangeTool btns;//是否答应弹出弹框，默认不答应
	public GameObject btnKuang;
	public int hang;//当前选中的行，1为点击确认按钮
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable(){
		init();
	}

	//初始化数据
	public void init(){
		hang=0;
		btnKuang.SetActive(false);
		btns.setCurrentNum(0);
	}

	//上下左右
	public void addEventdirectionBtn(string str){
		switch(str){
		case "up":
			if(hang==1){
				hang--;
				btns.kuang.SetActive(true);
				btnKuang.SetActive(false);
				return;
			}
			btns.addEventdirectionBtn(str);
			break;
		case "down":
			// Down reaches row 1 only from the last button.
			if(btns.currentNum==btns.btns.Length-1&&hang==0){
				btns.kuang.SetActive(false);
				btnKuang.SetActive(true);
				hang=1;
				return;
			}
			btns.addEventdirectionBtn(str);
			break;
		}
	}

	//按下确认
	public int addEventEnterBtn(){
		// The object hides itself before returning in both cases. Enter returns the chosen button
		// index on row 0, and -1 on row 1.
		this.gameObject.SetActive(false);
		if(hang==0){//答应扣除
			return btns.addEventEnterBtn();
		}
		return -1;
	}

	void Update () {
	
	}
}
