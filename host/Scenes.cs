// The start's scene registry: each scene holds what its scripts read, as the scene files would,
// with pages and dialogs inactive until the code shows them. Art is left blank.
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
    internal static void Register()
    {
        Engine.scenes["HomeScene"] = Home;
        Engine.scenes["LoadingScene"] = Loading;
        Engine.scenes["MapScene"] = Map;
        Engine.scenes["BattlefieldScene"] = Battlefield;
        Engine.scenes["DropAttackScene"] = DropAttack;
        Engine.scenes["UIScene"] = City;
    }

    static CameraJB camera;

    /// <summary>
    /// What every scene has: the Canvas, the IGamePay object, the scene's controller and the main
    /// camera, whose clips open the scene (interludeStart, InterludeOver) and leave it
    /// ("nextScene": gotoBattlefield).
    /// </summary>
    static T Scene<T>(string name, System.Action<T> wire = null) where T : Windows
    {
        Obj("Canvas");
        T win = Add<T>(Obj(name));
        if (wire != null) wire(win);
        Fill(win);
        Add<IGamePay>(Obj("IGamePay"));
        GameObject cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        camera = Add<CameraJB>(cam);
        camera.win = win;
        camera.cam = Add<Camera>(cam);
        Clip(cam, "", 0, "interludeStart", 1, "InterludeOver");
        Clip(cam, "nextScene", 0.3, "gotoBattlefield");
        return win;
    }

    static void Home()
    {
        HomeScene home = Scene<HomeScene>("HomeScene");
        Label("▶ 开始游戏", home.guang1);
        Label("▶ 退出游戏", home.guang2);
        home.guang2.SetActive(false);
        Label("公告", home.gonggao);
        home.gonggao.SetActive(false);
        Buttons(home.exit, "取消", "退出");
        Label("确定要退出游戏吗？", home.exit);
        home.exit.SetActive(false);
    }

    static void Loading()
    {
        LoadingScene loading = Scene<LoadingScene>("LoadingScene");
        Label("加载中……", loading.img);
    }

    static void Map()
    {
        MapScene map = Scene<MapScene>("MapScene");
        camera.mapStart = map.mapStart.gameObject;
        Add<Animator>(map.player);
        Add<Animator>(map.playerBei);
        map.playerBei.SetActive(false);
        Clip(map.mapStart.gameObject, "", 2, "overAnim");
        map.infoViewUI.touXiang = Many<TouXiang>("touXiang", map.infoViewUI, 5);

        FrontPage front = Add<FrontPage>(map.frontPage);
        Fill(front);
        Buttons(front.btns, "前往", "取消");
        Label("是否回到上一关？", front);
        NextPage next = Add<NextPage>(map.nextPage);
        Fill(next);
        Buttons(next.btns, "前往", "取消");
        Label("是否前往下一关？", next);

        Buttons(map.QuickReviveDialog.gameObject, "确定", "取消");
        XiaoFeiYinDao guide = Add<XiaoFeiYinDao>(map.ConsumeGuide);
        Fill(guide);
        // A column (up and down move along it), the close button under its last entry.
        Buttons(guide.btns, "去抽奖", "买礼包", "去铁匠", "看广告").type = 1;
        for (int i = 0; i < 4; i++) guide.btns.btns[i].transform.localPosition = new Vector3(0, -i * 100, 0);
        guide.btnKuang.transform.localPosition = new Vector3(0, -400, 0);
        Label("▶ 关闭", guide.btnKuang);
        Label("战斗失败了，提升实力再来吧", guide);
        Label("新手引导：方向键行走，OK键进入城寨，返回键回到主界面", map.GuidePanel);
        Label("月卡：今日可领取30元宝", map.MonthlyCardPanel);
        foreach (GameObject hidden in new[] { map.mapStart.gameObject, map.frontPage, map.nextPage, map.QuickReviveDialog.gameObject,
            map.ConsumeGuide, map.GuidePanel, map.MonthlyCardPanel, map.liBaoParent.gameObject, map.ForwardAttackMarker,
            map.BackAttackMarker, map.hongkuang, map.tanHao, map.infoViewUI.yueKa })
            hidden.SetActive(false);
    }

}
