/*
 * Tracks progress toward the next yuanBao-points reward tier and pays it out. setInfo loads the
 * tier at GameInfo.JiFenLingQu, fills the bar, and shows either the ready highlight or the go-to
 * objects. addEventEnterBtn pays only while the go-to object is hidden, then advances the tier,
 * redraws and saves.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;
public class YouHuiZengLi : MonoBehaviour {
    //进度
    public Slider jiFen;
    //对应文本
    public Text text;
    public GameObject qianWang;
    public GameObject guang;
    public GameObject qi;
    public JiFenInfo jifenInfo;
    public Text getGlod;

	void Start () 
    {
        setInfo();
    }

    private void setInfo()
    {
        jifenInfo = GameConfigure.jiFenData.getJiFenInfoForID(GameInfo.JiFenLingQu);
        text.text = "当前" + GameInfo.yuanBaoJF + "/" + jifenInfo.jifen;
        getGlod.text = jifenInfo.giftyuanbao + "";
        // The 1f factor keeps the division in floating point; for example, 150 points toward 300
        // gives 0.5.
        jiFen.value = (GameInfo.yuanBaoJF * 1f / jifenInfo.jifen) * 1f;
        if (jiFen.value >= 1)
        {
            guang.SetActive(true);
            qianWang.SetActive(false);
            qi.SetActive(false);
        }
        else
        {
            guang.SetActive(false);
            qianWang.SetActive(true);
            qi.SetActive(true);
        }
    }
    public bool addEventEnterBtn()
    {
        if (!qianWang.activeSelf)
        {
            GameInfo.userGameInfo.yuanBao += jifenInfo.giftyuanbao;
            GameInfo.tanKuang(transform.parent, "获得" + jifenInfo.giftyuanbao + "元宝");
            GameInfo.JiFenLingQu++;
            setInfo();
            GameInfo.setUserGameInfo();
            return true;
        }
        return false;
    }
    void Update () 
    {
	
	}
}
