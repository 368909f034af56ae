/*
 * Shows a stage's chapter number, stage name and summary text, then hides itself when its
 * animation ends and gives input control back to the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapStart : MonoBehaviour {
    public Text zhang;//章节数
    public Text guan;//关卡名
    public Text jianJie;//简介
    public Windows win;
    void Start()
    {
    }
    public void setInfo(SceneInfo info)
    {
        zhang.text = info.zhangJie;
        guan.text = info.guan;
        jianJie.text = info.Jianjie;
    }
    public void overAnim()
    {
        this.gameObject.SetActive(false);
        win.isControllable=true;
    }
    void Update()
    {
    
    }
}
