/*
 * Shows one fighter's health bar and floating combat text. setInfo binds a HeroAttackInfo and
 * caches its full and current HP. Update then polls that object every frame, redrawing the slider
 * and the "hp/max" label and clamping hero.hp into 0..max. The hit and buff flags on the hero act
 * as one-shot signals: Update clears each one it sees and spawns a single floating label through
 * MaoZi.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmyInfoView : MonoBehaviour {

    public Slider _slider;
    public Image tou;
    public Text name;
    public Text blom;
    public HeroAttackInfo hero;
    public Transform createTanZi;

    public GameObject piaoZi;

    private int xueAll;
    private int nowHp;
    private float jianHp;
    private int num;
	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Must run before Update does anything, since until then hero is null and the view stays idle;
    /// the max HP cached here is not re-read later.
    /// </summary>
    public void setInfo(HeroAttackInfo _h)
    {
        hero = _h;
        name.text = _h.name;
        this.xueAll = hero.userHeroInfo.getHPAll();
        this.nowHp = hero.userHeroInfo.getHpNow();
    }
	// Update is called once per frame
	void Update () {
        if (hero != null)
        {
            // The ratio is taken before the clamping below, so it uses this frame's raw hp; e.g.
            // hp 150 of 200 gives 0.75.
            _slider.value = (hero.hp * 1.0f) / (this.xueAll * 1.0f);
            if (hero.hp <= 0)
            {
                hero.hp = 0;
            }
            if (hero.hp > this.xueAll)
            {
                hero.hp = this.xueAll;
            }
            blom.text = hero.hp + "/" + this.xueAll;

            if (hero.isMaoZi)
            {
                // Clearing the flag before spawning makes each hit show exactly once, as a red
                // "-damage" label.
                hero.isMaoZi = false;
                this.MaoZi("-" + hero.shangHai, Color.red);
            }

            if (hero.isBuffMaoZi)
            {
                hero.isBuffMaoZi = false;
                string maoString = string.Empty;
                Color maoColor = Color.red;
                // Types 2 to 5 give a red label and 6 to 8 a green one, and types 3 and 6 append
                // hero.buffXue; type 1 or an unlisted type still spawns a label, with empty text
                // in red.
                switch (hero.buffInfo.type)
                {
                    case 1:
                        break;
                    case 2:
                        maoString = "冰冻";
                        maoColor = Color.red;
                        break;
                    case 3:
                        maoString = "撕裂 -" + hero.buffXue;
                        maoColor = Color.red;
                        break;
                    case 4:
                        maoString = "降低防御";
                        maoColor = Color.red;
                        break;
                    case 5:
                        maoString = "降低攻击";
                        maoColor = Color.red;
                        break;
                    case 6:
                        maoString = "回春 +" + hero.buffXue;
                        maoColor = Color.green;
                        break;
                    case 7:
                        maoString = "增加防御";
                        maoColor = Color.green;
                        break;
                    case 8:
                        maoString = "增加攻击";
                        maoColor = Color.green;
                        break;
                }
                this.MaoZi(maoString, maoColor);
            }
        }
	}

    public void MaoZi(string zi, Color color)
    {
        // Each call creates a new copy of the piaoZi prefab under createTanZi, resets it to local
        // origin and unit scale, and hands text and colour to its PiaoZiTool.
        GameObject piao = GameObject.Instantiate(piaoZi);
        piao.transform.parent = createTanZi;
        piao.transform.localPosition = Vector3.zero;
        piao.transform.localScale = Vector3.one;
        piao.GetComponent<PiaoZiTool>().setInfo(zi, color);
    }
}
