// The start's battle and chest scenes, with the fighters, chests and result page they use.
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
    static void Battlefield()
    {
        Obj("CreateObj");
        SkillNameEffect banner = Make<SkillNameEffect>("SkillNameEffect");
        // The hero's skill name slides in on the left banner, the enemy's on the right one.
        banner.nameText.transform.parent = banner.namePic.transform.parent = banner.left.transform;
        banner.diRenText.transform.parent = banner.diRenPic.transform.parent = banner.right.transform;
        BattlefieldScene battle = Scene<BattlefieldScene>("BattlefieldScene");
        battle.armyInfo.piaoZi = Prefabs.FloatingText();
        battle.enemyInfo.FloatingTextPrefab = battle.armyInfo.piaoZi;
        battle.touArmy = Many<TouXiang>("touArmy", battle, 5);
        battle.touEnemy = Many<TouXiang>("touEnemy", battle, 3);
        Prefabs.ResultPage(battle.winOrLose);
        Buttons(battle.fuHuoPage, "放弃", "复活");
        Label("全军覆没，是否花费299元宝复活全部武将？", battle.fuHuoPage);
        Buttons(battle.tuiChuPage, "继续战斗", "放弃战斗");
        Label("是否放弃战斗？", battle.tuiChuPage);
        foreach (GameObject hidden in new[] { battle.winOrLose, battle.fuHuoPage, battle.tuiChuPage })
            hidden.SetActive(false);
    }

    static void DropAttack()
    {
        DropAttackScene chest = Scene<DropAttackScene>("DropAttackScene");
        Prefabs.ResultPage(chest.winOrLose);
        chest.winOrLose.SetActive(false);
    }
}

static partial class Prefabs
{
    /// <summary>A fighter: its "attack" and "skill" clips hit (Attack), then end (AttackAnimOver).</summary>
    static void Unit(string name)
    {
        Prefab(PathAllStatic.hero + name, () =>
        {
            HeroAttackInfo unit = Make<HeroAttackInfo>(name);
            unit.qian.transform.localPosition = new Vector3(1.5f, 0, 0);
            Clip(unit.gameObject, "attack", 0.2, "Attack", 0.4, "AttackAnimOver");
            Clip(unit.gameObject, "skill", 0.3, "Attack", 0.6, "AttackAnimOver");
            return unit.gameObject;
        });
    }

    /// <summary>A chest: its "dead" clip opens it (over).</summary>
    static void Chest(string name)
    {
        Prefab(PathAllStatic.hero + name, () =>
        {
            BaoXiangInfo chest = Make<BaoXiangInfo>(name);
            chest.effect.SetActive(false);
            Clip(chest.gameObject, "dead", 0.5, "over");
            return chest.gameObject;
        });
    }

    internal static GameObject FloatingText()
    {
        return Page(() =>
        {
            PiaoZiTool text = Make<PiaoZiTool>("piaoZi");
            Clip(text.gameObject, "", 1, "removeThis");
            return text.gameObject;
        });
    }

    /// <summary>The win and lose page of the battle and the chest.</summary>
    internal static void ResultPage(GameObject go)
    {
        WinPage page = Add<WinPage>(go);
        Fill(page);
        page.heroInfo = Many<HeroKuangForOverGame>("hero", page, 5);
        page.itemInfo = Many<HeroKuangForOverGame>("item", page, 5);
        Buttons(page.lostBtns, "重新挑战", "撤退");
        // The lose panel holds its buttons and the retreat line, so a win shows neither.
        page.lostBtns.transform.parent = page.Lose.transform;
        page.daoTui.transform.parent = page.Lose.transform;
        Label("战斗胜利！", page.winBtn);
        Label("战斗失败", page.Lose);
        Label("升级了！", page.shengJi);
        page.shengJi.SetActive(false);
    }
}
