/*
 * Fills the player info bar with name, level, experience bar and text, current chapter and stage,
 * team portraits and monthly card days. Gold and yuanBao refresh every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserInfoViewUI : MonoBehaviour {
    public Text nameText;
    public Text lvText;
    public Text glod;
    public Text yuanBao;
    public Text zhangName;
    public Slider exp;
    public TouXiang[] touXiang;
    public Text expZi;
    public GameObject yueKa;
    public Text ykZi;
	void Start () {
       
	}
    public void setInfo()
    {
        nameText.text = GameInfo.name;
        lvText.text = string.Empty+ GameInfo.userGameInfo.lv;
        // Share of the current level's exp requirement; 150 of 600 gives 0.25.
        exp.value = GameInfo.userGameInfo.jingYan * 1f / GameConfigure.levelData.getLevelInfoForID(GameInfo.userGameInfo.lv).exp*1f;
        expZi.text = string.Concat(GameInfo.userGameInfo.jingYan,'/', GameConfigure.levelData.getLevelInfoForID(GameInfo.userGameInfo.lv).exp);
        SceneInfo sceneInfo = GameConfigure.sceneData.getSceneInfoForID(GameInfo.userGameInfo.currentMap);
        zhangName.text = sceneInfo.zhangJie + "\n" + sceneInfo.guan;
        loadPicArmy();

        if (GameInfo.hasYueKa)
        {
            yueKa.SetActive(true);
            ykZi.text = "剩余" + GameInfo.YueKaCi + "天";
        }
        else
        {
            yueKa.SetActive(false);
        }
        
    }

    /// <summary>
    /// Walks every portrait slot. Slots past the team size, or whose hero isn't found, get the
    /// empty form of loadIconInfo.
    /// </summary>
    public void loadPicArmy()
    {
        UserHeroInfo u;
        for (int i = 0; i < touXiang.Length; i++)
        {
            u= null;
            if (i < GameInfo.heros.Count)
            {
                u = UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]);
            }
            if (u != null)
            {
                touXiang[i].loadIconInfo(u);
            }
            else
            {
                touXiang[i].loadIconInfo();
            }
        }
    }
        /// <summary>
        /// Updated every frame, so gold and yuanBao changes show without another setInfo call.
        /// </summary>
        void Update () {
            glod.text = GameInfo.userGameInfo.glod + string.Empty;
            yuanBao.text = GameInfo.userGameInfo.yuanBao + string.Empty;
	    }
}
