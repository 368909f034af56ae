/*
 * Shows one hero row in the recovery list: name, HP bar, HP text, a highlight frame and a revive
 * marker, all filled from the hero at a given index of UserConfigure.userHeroData.heroPai. setInfo
 * has to run before useYaoPin, because useYaoPin reads and changes the info it stores. useYaoPin
 * spends one potion of the chosen tier from GameInfo.userGameInfo, adds a share of max HP to the
 * hero and redraws the bar and text.
 */
using UnityEngine;
using UnityEngine.UI;

public class HuiFuHero : MonoBehaviour {
    public Text name;
    public Text hpZi;
    public Slider hp;
    public GameObject kuang;
    /// <summary>
    /// The hero last loaded by setInfo; null until setInfo has run.
    /// </summary>
    public UserHeroInfo info;
    public TouXiang touXiang;
    public GameObject fuHuo;
	// Use this for initialization
	void Start () {
		
	}

    public void setInfo (int num)
    {
         info = UserConfigure.userHeroData.heroPai[num];
         name.text = info.hero.name;
         // The slider takes the fraction of max HP, e.g. 300 of 1200 gives 0.25; the float
         // multiply keeps this from being integer division.
         hp.value = info.getHpNow() * 1.0f / info.getHPAll() * 1.0f;
         hpZi.text = info.getHpNow() + "/" + info.getHPAll();
         // A raw hp of zero marks the hero as dead and shows the revive marker.
         if (info.hp == 0)
         {
             fuHuo.SetActive(true);
         }
         else
         {
             fuHuo.SetActive(false);
         }
         touXiang.loadIconInfo(info);
    }

    public void xuanZhong()
    {
        kuang.SetActive(true);
    }

    public void liKai() {
        kuang.SetActive(false);
    }

    /// <summary>
    /// num is the potion tier 0 to 3. A dead hero, or one already at or above max HP, gets only a
    /// popup and no potion is spent.
    /// </summary>
    public void useYaoPin(int num)
    {
        if (info.hp == 0)
        {
            GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "英雄已死亡，无法补充血气");
            return;
        }
        if (info.hp >= info.getHPAll())
        {
            info.getHpNow();
            GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "英雄血气充足，无需补充");
            return;
        }
         // The heal is 20%, 30%, 50% or 100% of max HP by tier, e.g. max 1200 at tier 1 gives 360.
         // A num outside 0 to 3 leaves jia at 0 and spends nothing.
         float jia = 0;
         switch (num)
         {
             case 0:
                 jia = info.getHPAll() * 0.2f;
                 GameInfo.userGameInfo.yao1--;
                 break;
             case 1:
                 jia = info.getHPAll() * 0.3f;
                 GameInfo.userGameInfo.yao2--;
                 break;
             case 2:
                 jia = info.getHPAll() * 0.5f;
                 GameInfo.userGameInfo.yao3--;
                 break;
             case 3:
                 jia = info.getHPAll() * 1.0f;
                 GameInfo.userGameInfo.yao4--;
                 break;
         }
        GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "英雄血气+" + (int)jia);

        // The int cast truncates the heal; the bar and text below read info.hp directly.
        info.hp += (int)jia;
        info.getHpNow();
        hp.value = info.hp * 1.0f / info.getHPAll() * 1.0f;
        hpZi.text = info.hp + "/" + info.getHPAll();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
