/*
 * Shows month card status. With a card, it shows the hasYueKa mark and YueKaCi remaining days;
 * without one, it shows the price text. It runs at Start and again from YouHuiPage after a
 * purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class YouHuiYueKa : MonoBehaviour {
//****优惠-月卡****

    public GameObject hasYueKa;
    public Text shengYuDays;
    public Text yunBiText;
    // Use this for initialization
	void Start () {
        setInfo();
	}
    public void setInfo(){
        if(GameInfo.hasYueKa){
            hasYueKa.SetActive(true);
            shengYuDays.text="剩余"+GameInfo.YueKaCi+"天";
            yunBiText.text="";
        }else{
            shengYuDays.text="";
            hasYueKa.SetActive(false);
            yunBiText.text="20元";
        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}
