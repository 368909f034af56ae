/*
 * Keeps one combatant's health bar, hp text and floating texts up to date, for the HeroAttackInfo
 * passed to setInfo. Update clamps the hero's hp into 0..xueAll and redraws the slider and text.
 * It also consumes the hero's one-shot isBuffMaoZi and isMaoZi flags, spawning one floating text
 * for each through ShowFloatingText, which BattlefieldScene also calls directly.
 */
using UnityEngine;
using UnityEngine.UI;
public class EnemyInfoView : MonoBehaviour {
    public Slider _slider;//血条
    public Image Avatar;//头像
    public Text name;//英雄名称
    public Text blom;//英雄具体hp
    public HeroAttackInfo hero;//当前任务
    public Transform createTanZi;//创建弹字父元素
    public GameObject FloatingTextPrefab;//飘字元素

    /// <summary>
    /// Maximum hp for the bar, taken from the hero's hp at the time setInfo is called.
    /// </summary>
    int xueAll;
    // Use this for initialization
    void Start () {
       
	}
    //取出当前任务信息
    public void setInfo(HeroAttackInfo _h)
    {
        name.text = _h.name;
        hero = _h;
        // The bar is relative to the hp at assignment; for example, 80 at setInfo and 40 now gives
        // a slider value of 0.5.
        xueAll = hero.hp;
    }
    void Update()
    {
        if (hero != null)
        {
            _slider.value = hero.hp*1f / (xueAll*1f);
            // The clamps write back to hero.hp, so this view changes the hero's hp: negatives
            // become 0, and anything above xueAll is cut to xueAll.
            if (hero.hp <= 0)
                hero.hp = 0;
            if (hero.hp > xueAll)
               hero.hp = xueAll;
            blom.text = hero.hp + "/" + xueAll;

            if (hero.isBuffMaoZi)
            {
                // Clearing the flag here makes each buff text appear once. Type 1 leaves the text
                // empty, but a floating text still spawns in red.
                hero.isBuffMaoZi = false;
                string buffCon=string.Empty;
                Color color=Color.red ;
                switch (hero.buffInfo.type)
                {
                    case 1:
                        {
                        } break;
                    case 2:
                        {
                            buffCon = "冰冻";
                            color=Color.red ;
                        } break;
                    case 3:
                        {
                            buffCon = "撕裂 -" + hero.buffXue;
                            color = Color.red;
                        } break;
                    case 4:
                        {
                            buffCon = "降低防御";
                            color = Color.red;
                        } break;
                    case 5:
                        {
                            buffCon = "降低攻击";
                            color = Color.red;
                        } break;
                    case 6:
                        {
                            buffCon = "回春 +" + hero.buffXue;
                            color = Color.green;
                        } break;
                    case 7:
                        {
                            buffCon = "增加防御";
                            color = Color.green;
                        } break;
                    case 8:
                        {
                            buffCon = "增加攻击";
                            color = Color.green;
                        } break;
                }
                ShowFloatingText(buffCon, color);
            }
            if (hero.isMaoZi)
            {
                hero.isMaoZi = false;
                // Shows the hero's shangHai value as damage, then clears the flag so it appears
                // once.
                ShowFloatingText("-" + hero.shangHai, Color.red);
            }
        }
    }
    /// <summary>
    /// 飘字实现
    /// </summary>
    /// <param name="zi">飘的字</param>
    /// <param name="color">颜色</param>
    public void ShowFloatingText(string zi, Color color)
    {
        // Each call spawns a new instance under createTanZi at local origin and unit scale; the
        // prefab must carry a PiaoZiTool.
        GameObject piao = Instantiate(FloatingTextPrefab);
        piao.transform.parent = createTanZi;
        piao.transform.localPosition = Vector3.zero;
        piao.transform.localScale = Vector3.one;
        piao.GetComponent<PiaoZiTool>().setInfo(zi, color);
    }
}
