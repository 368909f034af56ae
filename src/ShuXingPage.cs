/*
 * Attribute page for one hero. setHeroInfo stores the hero, fills the name and skill text, then
 * calls setJingYan(0, 0) to draw the level-based stats. setJingYan also applies an experience item
 * worth num points, usually spending one jingYanDan. It raises the level when exp reaches the
 * threshold, but holds exp one point short while the new level would exceed the team level
 * GameInfo.userGameInfo.lv. A type of 0 shows popups. setHeroInfo has to run first, since
 * setJingYan reads userInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShuXingPage : MonoBehaviour {
    public Slider exp;
    public Text name;
    public Text attack;
    public Text hp;
    public Text speed;
    public Text huJia;
    public Text skillName;
    public Text skillJianJie;
    public TouXiang touXiang;
    private UserHeroInfo userInfo;
	// Use this for initialization
	void Start () {
	}

    public void setHeroInfo(UserHeroInfo info) {
        userInfo = info;
        name.text = info.hero.name;
        SkillInfo skill = GameConfigure.skillData.getSkillInfoForID(info.hero.skillId);
        skillName.text = skill.name;
        // Each '/' in the skill description is replaced by the skill damage value followed by a
        // percent sign.
        skillJianJie.text = skill.miaoShu.Replace("/", skill.jiNengShangHai + "%");
        setJingYan(0, 0);
    }

    public void setJingYan(int num, int type)
    {
        // Levelling is considered only when num is nonzero and exp + num reaches the current
        // level's exp threshold.
        if (num != 0 && userInfo.exp + num >= GameConfigure.levelData.getLevelInfoForID(userInfo.dengJi).exp)
        {
            if (userInfo.dengJi + 1 > GameInfo.userGameInfo.lv)
            {
                if (num != 0)
                {
                    // When the team level blocks levelling, exp is set one short of the threshold,
                    // and an item is spent only if exp was not already there. E.g. threshold 500,
                    // exp 450: exp becomes 499 and one item is used; a second try uses none.
                    if (userInfo.exp != GameConfigure.levelData.getLevelInfoForID(userInfo.dengJi).exp - 1)
                    {
                        GameInfo.userGameInfo.jingYanDan--;
                        userInfo.exp = GameConfigure.levelData.getLevelInfoForID(userInfo.dengJi).exp - 1;
                    }
                    if (type == 0)
                    {
                        GameInfo.tanKuang(GameObject.Find("CreateObj").transform,"英雄等级不能超过战队等级");
                    }
                }
            }
            else
            {
                GameInfo.userGameInfo.jingYanDan--;
                // The overflow carries into the new level: threshold 500, exp 450, num 100 gives
                // exp 50 at the next level. A call raises the level by one at most.
                userInfo.exp = userInfo.exp + num - GameConfigure.levelData.getLevelInfoForID(userInfo.dengJi).exp;
                userInfo.dengJi++;
                // A dead hero stays at 0 hp; a living hero is healed to the new max.
                if (userInfo.hp != 0)
                {
                    userInfo.hp = userInfo.getHPAll();
                }
                if (type == 0)
                {
                    GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "英雄升级");
                }
            }
        }
        else
        {
            if (num != 0)
            {
                GameInfo.userGameInfo.jingYanDan--;
                if (type == 0)
                {
                    GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "英雄经验增加100");
                }
            }
            userInfo.exp += num;
        }
        exp.value = userInfo.exp * 1.0f / GameConfigure.levelData.getLevelInfoForID(userInfo.dengJi).exp * 1.0f;
        // Each base stat grows by its per-level increment for every level above 1; e.g. attack 100
        // with growth 10 at level 3 shows 120. The equipment bonus follows, colored through
        // GameInfo.ziColor.
        attack.text = (userInfo.hero.gongJi + (userInfo.dengJi - 1) * userInfo.hero.chengZhangGongJi) + " +" + (GameInfo.ziColor(userInfo.getZBGongJi() + "", 2));
        huJia.text = (userInfo.hero.fangYu + (userInfo.dengJi - 1) * userInfo.hero.chengZhangFangYu) + " +" + (GameInfo.ziColor(userInfo.getZBFangYu() + "", 2));
        hp.text = (userInfo.hero.hp + (userInfo.dengJi - 1) * userInfo.hero.chengZhangXueLiang) + " +" + (GameInfo.ziColor(userInfo.getZBHp() + "", 2));
        // Speed has no level growth and shows the equipment value after a minus sign.
        speed.text = userInfo.hero.zhiZhenSuDu + " -" + (GameInfo.ziColor(userInfo.getZBSuDu() + "", 2));
        touXiang.loadIconInfo(userInfo);
    }

	// Update is called once per frame
	void Update () {

	}
}
