/*
 * Prompt panel that offers to revive dead heroes or heal injured ones; it sets its text and the
 * total yuanBao cost in allJiaGe, and passes direction input to its BtnChangeTool.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuickRecoveryPanel : MonoBehaviour {
    public Text zi;
    public Text tishi;
    private string[] huiFus = new string[]{
        "您有武将死亡，是否复活武将？","您有武将重伤，是否医治武将？"
    };
    private int[] jiaGes = new int[]{50,125};
    public int allJiaGe;
	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// num is the number of dead heroes, at 50 each, so 3 dead heroes cost 150.
    /// </summary>
    public void setType(int num) {
        zi.text = huiFus[0];
        tishi.text = "复活需要花费" + jiaGes[0] * num + "元宝";
        allJiaGe = jiaGes[0] * num;
    }

    /// <summary>
    /// Healing has a flat cost of 125.
    /// </summary>
    public void setType()
    {
        zi.text = huiFus[1];
        tishi.text = "回复需要花费" + jiaGes[1] + "元宝";
        allJiaGe = jiaGes[1];
    }

    public void addEventdirectionBtn(string str)
    {
        gameObject.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
    }

	// Update is called once per frame
	void Update () {
		
	}
}
