/*
 * Runs a turn-based duel between the player's first living hero and a queue of enemies from the
 * configured group, and routes direction, Enter and Escape input to whichever overlay page is
 * open. Awake loads or seeds save data once per run, sets the music and background, and spawns the
 * first pair through changeNowHero. Update polls the isAttackOver flags of the two HeroAttackInfo
 * components each frame. After our attack, the enemy picks its move; after the enemy's attack, the
 * round ends. When either side's component becomes null, the next fighter spawns, or the battle
 * ends. isWin is set only on final victory, and OnDisable uses it to decide whether to write the
 * save data.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;
public class BattlefieldScene : Windows
{
    GameObject armyJuZhen;//部队
    GameObject enemyJuZhen;//敌军
    /// <summary>
    /// Ids of the enemies to fight, in order, copied from the group's diRens; each entry is parsed
    /// with int.Parse.
    /// </summary>
    string[] enemyIds;//对手阵地 id
    /// <summary>
    /// Index into enemyIds of the enemy being fought, which also equals the number of enemies
    /// already beaten.
    /// </summary>
    int currentEnemy;//当前对手是谁，依次
    public ArmyInfoView armyInfo;//在场我方信息
    public EnemyInfoView enemyInfo;//在场对方info
    public HeroAttackInfo army;//我方英雄！
    public HeroAttackInfo enemy;//对方英雄！
    public AttackController attackCon;//进攻条
    public TouXiang[] touArmy;//自己
    public TouXiang[] touEnemy;//敌人
    /// <summary>
    /// Update does nothing while this is false; it is cleared when no hero is alive and when the
    /// last enemy falls.
    /// </summary>
    public bool isBegin;//阵地是否开始攻击
    public GameObject winOrLose;
    public GameObject fuHuoPage;
    public GameObject tuiChuPage;
    /// <summary>
    /// Set only when every enemy in enemyIds is beaten; OnDisable saves only then.
    /// </summary>
    public bool isWin;//是不是赢了！

    public AudioSource bgMusic;//背景音乐
    public AudioSource btnOk;

    public Text HintText;

    public Transform heroParent;//英雄的父元素
    public Transform enemyParent;//敌军父元素


    public SpriteRenderer bg;
    /// <summary>
    /// dir holds the spawned enemy instance and armyObj the spawned player hero; targeteFuZhi links
    /// each side to the other through these.
    /// </summary>
    GameObject dir, armyObj;//敌方左，自己右



    void Start()
    {
    }
    //页面关闭，保存数据
    void OnDisable()
    {
        // Progress is written only after a victory; changes made on a loss or retreat are not
        // saved by this method.
        if (isWin)
        {
            //存储数据
            GameInfo.setUserGameInfo();
            //设置英雄属性
            GameInfo.setUserHeroInfo();
            GameInfo.setUserMapInfo();
            GameInfo.setUserZBInfo();
            // Flushes the values stored by the setUser calls above to disk.
            PlayerPrefs.Save();
        }
    }
    void Awake()
    {
        // The isLoaded flag keeps configuration and user loading to once per run, even when this
        // scene opens again.
        if (!GameInfo.isLoaded)
        {
            // Only the UserGameInfo key is checked; when it is absent, all four save keys are
            // written together before LoadUserInfo reads them.
            LoadJsonInfo.LoadJson();
            //判断是否存在用户数据，若不存在，则new
            if (!PlayerPrefs.HasKey("UserGameInfo"))
            {
                // Default player record; every value is stored as a string.
                JsonData userGameInfo = new JsonData();
                userGameInfo["Id"] = "1";
                userGameInfo["matrix"] = "100001";
                userGameInfo["glod"] = "100";
                userGameInfo["yuanBao"] = "0";
                userGameInfo["name"] = "主公";
                userGameInfo["lv"] = "1";
                userGameInfo["jingYan"] = "0";
                userGameInfo["jingYanDan"] = "0";
                userGameInfo["yao1"] = "0";
                userGameInfo["yao2"] = "0";
                userGameInfo["yao3"] = "0";
                userGameInfo["yao4"] = "0";
                userGameInfo["currentMap"] = "81001";


                JsonData userHeroInfo = new JsonData();
                userHeroInfo["hero"] = "100001";
                userHeroInfo["dengJi"] = "1";
                userHeroInfo["exp"] = "0";
                userHeroInfo["hp"] = "-100";
                userHeroInfo["zb"] = "0,0,0,0";

                JsonData userMapInfo = new JsonData();
                userMapInfo["Id"] = "81001";
                userMapInfo["xingZou"] = string.Empty;
                userMapInfo["currentPos"] = string.Empty;
                userMapInfo["attackPos"] = string.Empty;
                userMapInfo["dropPos"] = string.Empty;

                // Each record is wrapped in brackets, so it is stored as a one-element JSON array;
                // equipment starts as an empty array.
                PlayerPrefs.SetString("UserGameInfo", "[" + userGameInfo.ToJson() + "]");
                PlayerPrefs.SetString("UserHeroInfo", "[" + userHeroInfo.ToJson() + "]");
                PlayerPrefs.SetString("UserMapInfo", "[" + userMapInfo.ToJson() + "]");
                PlayerPrefs.SetString("UserZBInfo", "[]");
            }
            LoadUserInfo.LoadJson();
            GameInfo.isLoaded = true;
            GameInfo.setUserInfo(1);
        }
        //根据进入副本id获取聚合信息里面的id，然后放入初始化，过关后进入下一步
        JiHeInfo ji = GameConfigure.jiHeData.getJiHeInfoForID(GameInfo.enemyJiHeId);
        // The clip path joins MusicPath with the lujing of the group's music entry; Instantiate
        // copies the loaded asset.
        bgMusic.clip = Instantiate(Resources.Load(PathAllStatic.MusicPath + GameConfigure.yinXiaoData.getYinXiaoInfoForID(ji.musicID).lujing, typeof(AudioClip))) as AudioClip;
        bgMusic.Play();
        bg.sprite = Instantiate(Resources.Load(PathAllStatic.SceneBg + ji.beijing, typeof(Sprite))) as Sprite;
        // Enemies are fought in the order diRens lists them, starting at index 0.
        enemyIds = ji.diRens;
        currentEnemy = 0;
        changeNowHero();

    }
    /// <summary>
    /// Restarts both the battle loop and the attack bar by setting their isBegin flags together.
    /// </summary>
    public void resetInfo()
    {
        isBegin = true;
        attackCon.isBegin = true;
    }

    //跟换英雄操作
    public void changeNowHero()
    {
        // createArmy must run before createEnemy, because createEnemy passes army.userHeroInfo to
        // attackCon.resetInfo.
        createArmy();
        createEnemy();
        targeteFuZhi();

        enemyInfo.setInfo(enemy);
        armyInfo.setInfo(army);
    }

    //这里要区分是我方的还是敌方的
    public void targeteFuZhi()
    {
        // Each side targets the other side's spawned object: dir is the enemy, armyObj is our hero.
        // Call this only after both create methods, or a target points at the previous object.
        enemy.target = armyObj;
        army.target = dir;
    }

    //我方整理图像操作,进来判断英雄是不是全死光了
    public void loadPicArmy()
    {

        // Rebuilds newXu with the living heroes first, in GameInfo.heros order, followed by the
        // dead ones. For example, heros [A,B,C] with B at hp 0 gives [A,C,B]. newXu[0] is the hero
        // that createArmy spawns.
        UserHeroInfo thisUserHero;
        //去除死的英雄
        List<bool> newXuB = new List<bool>();
        for (int i = 0; i < GameInfo.heros.Count; i++)
        {
            thisUserHero = UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]);
            // Only an hp of exactly 0 counts as dead here.
            if (thisUserHero.hp == 0)
                newXuB.Add(true);
            else
                newXuB.Add(false);
        }
        newXu.Clear();
        for (int i = 0; i < newXuB.Count; i++)
        {
            if (!newXuB[i])
                newXu.Add(GameInfo.heros[i]);
        }

        // With no living hero, the battle loop stops and the revive page opens. newXu is left
        // empty, so createArmy returns without spawning, and the portraits are not refreshed.
        if (newXu.Count == 0)
        {
            isBegin = false;
            fuHuoPage.SetActive(true);
            return;
        }

        for (int i = 0; i < newXuB.Count; i++)
        {
            if (newXuB[i])
                newXu.Add(GameInfo.heros[i]);
        }

        // Slots beyond newXu.Count are hidden; the others show the heroes in newXu order, so slot
        // 0 is the active hero.
        for (int i = 0; i < touArmy.Length; i++)
        {
            touArmy[i].gameObject.SetActive(true);
            if (i < newXu.Count)
            {
                thisUserHero = UserConfigure.userHeroData.getUserHeroInfoForHero(newXu[i]);
                if (thisUserHero != null)
                {
                    touArmy[i].gameObject.SetActive(true);
                    touArmy[i].loadIconInfo(thisUserHero);
                }
            }
            else
            {
                touArmy[i].gameObject.SetActive(false);
            }
        }
    }


    //敌方整理图像操作，进来判断敌人是不是当前敌人之内的啊，顺序也有关系哈
    public void loadPicEnemy()
    {

        DiRenInfo thisDirenInfo;
        // Builds enemyNewXu with the unbeaten enemies first, then the beaten ones. For example,
        // ids [a,b,c,d] with currentEnemy 1 gives [b,c,d,a], so slot 0 always shows the current
        // opponent.
        List<bool> isOverB = new List<bool>();
        for (int i = 0; i < enemyIds.Length; i++)
        {
            thisDirenInfo = GameConfigure.diRenData.getDiRenInfoForID(int.Parse(enemyIds[i]));
            // Enemies whose index is below currentEnemy have already been beaten.
            if (currentEnemy > i)
                isOverB.Add(true);
            else
                isOverB.Add(false);
        }

        enemyNewXu.Clear();
        for (int i = 0; i < isOverB.Count; i++)
        {
            if (!isOverB[i])
                enemyNewXu.Add(int.Parse(enemyIds[i]));
        }

        for (int i = 0; i < isOverB.Count; i++)
        {
            if (isOverB[i])
                enemyNewXu.Add(int.Parse(enemyIds[i]));
        }
        // Slots beyond enemyNewXu.Count are hidden.
        for (int i = 0; i < touEnemy.Length; i++)
        {
            touEnemy[i].gameObject.SetActive(true);
            if (i < enemyNewXu.Count)
            {
                thisDirenInfo = GameConfigure.diRenData.getDiRenInfoForID(enemyNewXu[i]);
                if (thisDirenInfo != null)
                {
                    touEnemy[i].gameObject.SetActive(true);
                    touEnemy[i].loadIconInfo(thisDirenInfo);
                    // Beaten enemies fill the slots from Count minus currentEnemy on. In the
                    // example, 4 - 1 = 3 marks the slot holding ids[0] as dead.
                    if (i >= enemyNewXu.Count - currentEnemy)
                    {
                        touEnemy[i].die();
                    }
                }
            }
            else
            {
                touEnemy[i].gameObject.SetActive(false);
            }

        }
    }
    public void createEnemy()
    {
        // Spawns the prefab for enemyIds[currentEnemy] under enemyParent at local origin with
        // scale 1; throws if enemyIds is exhausted.
        DiRenInfo dii = GameConfigure.diRenData.getDiRenInfoForID(int.Parse(enemyIds[currentEnemy]));
        dir = (Instantiate(Resources.Load(PathAllStatic.hero + dii.tieTu, typeof(GameObject))) as GameObject);
        dir.transform.parent = enemyParent;
        dir.transform.localPosition = Vector3.zero;
        dir.transform.localScale = new Vector3(1, 1, 1);

        enemy = dir.GetComponent<HeroAttackInfo>();
        enemy.setInfo(dii);
        // Reads army, so a player hero must already exist when this runs.
        attackCon.resetInfo(dii, army.userHeroInfo);

        // Portraits are refreshed after spawning, using the current value of currentEnemy.
        loadPicEnemy();
    }
    /// <summary>
    /// Hero ids from loadPicArmy, living heroes first; index 0 is the hero in play.
    /// </summary>
    List<int> newXu = new List<int>();

    /// <summary>
    /// Enemy ids from loadPicEnemy, unbeaten enemies first.
    /// </summary>
    List<int> enemyNewXu = new List<int>();
    public void createArmy()
    {
        //分两种，其他的都当敌人创建，需要一个标签判断是我方还是敌方的，这个是我方的
        loadPicArmy();//头像显示
        // No living hero is left, so nothing is spawned; army and armyObj keep their previous
        // references.
        if (newXu.Count == 0)
            return;
        UserHeroInfo uhi = UserConfigure.userHeroData.getUserHeroInfoForHero(newXu[0]);
        // Shows the prefab resource path in the hint text.
        HintText.text = (PathAllStatic.hero + uhi.hero.tieTu);


        armyObj = (Instantiate(Resources.Load(PathAllStatic.hero + uhi.hero.tieTu, typeof(GameObject))) as GameObject);
        armyObj.transform.parent = heroParent;
        armyObj.transform.localPosition = Vector3.zero;
        // X scale -1 mirrors the hero horizontally, while enemies keep a scale of 1.
        armyObj.transform.localScale = new Vector3(-1, 1, 1);

        army = armyObj.GetComponent<HeroAttackInfo>();
        army.setInfo(uhi);

        // The attack bar's speed comes from the hero's getJianSuAll total.
        attackCon.speed = uhi.getJianSuAll();//出手速度
    }

    /// <summary>
    /// Forwards direction input to the first visible page in priority order: purchase popup, revive
    /// page, loss page, then quit page. The win page takes no direction input. Input is ignored
    /// while isControllable is false or IGamePay._user.isBuy is set.
    /// </summary>
    public override void addEventdirectionBtn(string str)
    {
        base.addEventdirectionBtn(str);
        if (!isControllable)
            return;
        if (IGamePay._user.isBuy)
            return;
        // ksBuy is null until a purchase popup has been created.
        if (ksBuy != null && ksBuy.activeSelf)//快速攻击购买
        {
            ksBuy.GetComponent<KuaiSuBuy>().addEventdirectionBtn(str);
        }
        else if (fuHuoPage.activeSelf)
        {
            fuHuoPage.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
        }
        else if (winOrLose.activeSelf && !winOrLose.GetComponent<WinPage>().isWin)
        {
            winOrLose.GetComponent<WinPage>().lostBtns.addEventdirectionBtn(str);
        }
        else if (tuiChuPage.activeSelf)
        {
            tuiChuPage.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);

        }
    }
    /// <summary>
    /// Purchase popup created by GameInfo.ksBuy when the player lacks yuanBao.
    /// </summary>
    private GameObject ksBuy;
    //进攻方式选择
    public override void addEventEnterBtn()
    {
        base.addEventEnterBtn();
        if (!isControllable)
            return;
        if (IGamePay._user.isBuy)
            return;
        if (ksBuy != null && ksBuy.activeSelf)//快速攻击购买
        {
            ksBuy.GetComponent<KuaiSuBuy>().addEventEnterBtn(null);
            return;
        }
        if (fuHuoPage.activeSelf)
        {
            btnOk.Play();
            // A choice of 0 is handled by addEventEscBtn, which closes the revive page and opens
            // the loss page.
            if (fuHuoPage.GetComponent<BtnChangeTool>().addEventEnterBtn() == 0)//免费复生
            {
                addEventEscBtn();
                return;
            }

            // Reviving in place costs 299 yuanBao. It restores every hero to getHPAll and then
            // respawns from the first hero in newXu order.
            if (GameInfo.userGameInfo.yuanBao >= 299)
            {

                GameInfo.userGameInfo.yuanBao -= 299;
                fuHuoPage.SetActive(false);//状态恢复！
                for (int i = 0; i < GameInfo.heros.Count; i++)
                {
                    UserHeroInfo uhi = UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]);
                    uhi.hp = uhi.getHPAll();
                }
                isBegin = true;
                // Full hp has just been restored, so loadPicArmy inside createArmy treats the
                // heroes as alive again.
                createArmy();//从第一个英雄开始
                targeteFuZhi();
                armyInfo.setInfo(army);
                touArmy[0].huo();
                // The same call Update makes when an enemy attack ends without a stun.
                attackCon.huiHeOver();

                IGamePay._user.gameBuyItem("51");//这里是两个软件计费点！分别为在线购买（5），用途（1） 这里两个计费点不能冲突，故加上少量标志
                IGamePay._user.gameUseItem("51");
            }
            else
            {
                // Needs an object named CreateObj in the scene to parent the popup.
                ksBuy = GameInfo.ksBuy(GameObject.Find("CreateObj").transform, 0);//弹出购买页面
            }

            return;
        }
        if (winOrLose.activeSelf)//如果在胜利失败页面
        {
            btnOk.Play();
            // On a win, input is locked, the page closes, the result 1 is reported, and the camera
            // animator's nextScene trigger switches to MapScene.
            if (winOrLose.GetComponent<WinPage>().isWin)
            {
                isControllable = false;
                winOrLose.SetActive(false);
                IGamePay._user.result(1);
                GameInfo.nextScene = "MapScene";
                Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
            }
            else
            {
                if (winOrLose.GetComponent<WinPage>().addEventEnterBtn() == 0)//复活！
                {
                    // Paying 199 yuanBao restores all heroes and returns the player to the start
                    // of the current map. retFreeMap, by contrast, moves the player to the map's
                    // death point.
                    if (GameInfo.userGameInfo.yuanBao >= 199)
                    {

                        GameInfo.userGameInfo.yuanBao -= 199;
                        fuHuoPage.SetActive(false);//状态恢复！
                        for (int i = 0; i < GameInfo.heros.Count; i++)
                        {
                            UserHeroInfo uhi = UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]);
                            uhi.hp = uhi.getHPAll();
                        }

                        GameInfo.isAttack = false;
                        //go home
                        IGamePay._user.result(-1);
                        GameInfo.nextScene = "MapScene";//准备进入下一场景
                        Camera.main.GetComponent<Animator>().SetTrigger("nextScene");

                        SceneInfo si = GameConfigure.sceneData.getSceneInfoForID(GameInfo.userGameInfo.currentMap);
                        UserMapInfo umi = UserConfigure.userMapData.getUserMapInfoForId(GameInfo.userGameInfo.currentMap);
                        // Only the position is reset here; the attackPos history is kept.
                        umi.currentPos = si.start;

                        winOrLose.SetActive(false);

                        GameInfo.isFaild = true;
                        IGamePay._user.gameBuyItem("52");//这里是两个软件计费点！分别为在线购买（5），用途（1） 这里两个计费点不能冲突，故加上少量标志
                        IGamePay._user.gameUseItem("52");

                    }
                    else
                    {
                        ksBuy = GameInfo.ksBuy(GameObject.Find("CreateObj").transform, 0);//弹出购买页面

                    }
                }
                else//返回
                {
                    retFreeMap();
                }
            }
            return;
        }
        if (tuiChuPage.activeSelf)
        {
            //进入选择页面
            if (tuiChuPage.GetComponent<BtnChangeTool>().addEventEnterBtn() == 0)
            {
                tuiChuPage.SetActive(false);
            }
            else//显示失败页面
            {
                winOrLose.SetActive(true);
                tuiChuPage.SetActive(false);
                winOrLose.GetComponent<WinPage>().setInfo2();
                bgMusic.Stop();
            }
        }
        else//攻击页面不会同时显示
        {
            // Enter is ignored while the attack bar reports an attack in progress.
            if (attackCon.isAttack)
                return;
            // Type 0 means a failed attack. The grey text appears at once, and the failed attack
            // follows after 0.5 s.
            int attackType = attackCon.getAttackType();
            if (attackType == 0)
            {
                armyInfo.MaoZi("进攻失败", new Color(0.79f, 0.79f, 0.79f));

                // Invoke finds the method by its name string, so renaming shiBaiJinGong breaks
                // this call and the one in Update.
                Invoke("shiBaiJinGong", 0.5f);
            }
            else
            {
                army.beginAttack(attackType);

            }
        }
    }
    /// <summary>
    /// Loss without paying: restores all heroes, switches currentMap to the current scene's siwang
    /// scene, and sends the player to MapScene. currentMap is changed before the map record is
    /// fetched, so the death-point map's attack history is the one cleared.
    /// </summary>
    private void retFreeMap()
    {
        GameInfo.isFaild = true;
        isControllable = false;
        winOrLose.SetActive(false);
        //回复满血
        for (int i = 0; i < GameInfo.heros.Count; i++)
        {
            UserHeroInfo uhi = UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]);
            uhi.hp = uhi.getHPAll();
        }

        //go home 进入死亡点
        SceneInfo si = GameConfigure.sceneData.getSceneInfoForID(GameInfo.userGameInfo.currentMap);
        SceneInfo siWang = GameConfigure.sceneData.getSceneInfoForID(si.siwang);
        GameInfo.userGameInfo.currentMap = siWang.id;
        UserMapInfo umi = UserConfigure.userMapData.getUserMapInfoForId(GameInfo.userGameInfo.currentMap);
        //清空攻击历史纪录
        umi.attackPos.Clear();
        umi.currentPos = siWang.start;



        IGamePay._user.result(-1);
        GameInfo.nextScene = "MapScene";//准备进入下一场景
        GameInfo.isAttack = false;
        Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
    }
    /// <summary>
    /// 进攻失败后调用
    /// </summary>
    private void shiBaiJinGong()
    {
        // beginAttack(0) is the failed-attack path, the same one the enemy uses for a miss.
        army.beginAttack(0);
    }
    //添加退出按钮操作
    public override void addEventEscBtn()
    {
        base.addEventEscBtn();
        if (IGamePay._user.isBuy)
            return;
        if (ksBuy != null && ksBuy.activeSelf)//快速攻击购买
        {
            ksBuy.GetComponent<KuaiSuBuy>().addEventEscBtn();
        }
        else if (fuHuoPage.activeSelf)//复活页面
        {
            fuHuoPage.SetActive(false);
            winOrLose.SetActive(true);
            winOrLose.GetComponent<WinPage>().setInfo2();
            bgMusic.Stop();
        }
        else if (winOrLose.activeSelf)//在失败搜索页面
        {
            if (winOrLose.GetComponent<WinPage>().isWin)
            {
                isControllable = false;
                winOrLose.SetActive(false);
                IGamePay._user.result(1);
                GameInfo.nextScene = "MapScene";//准备进入下一场景
                Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
            }
            else//回到复活点
            {
                retFreeMap();
            }
        }
        else if (tuiChuPage.activeSelf)
        {
            tuiChuPage.SetActive(false);
        }
        else//弹出退出界面
        {
            tuiChuPage.SetActive(true);
            tuiChuPage.GetComponent<BtnChangeTool>().setCurrentNum(0);
        }
    }
    /// <summary>
    /// Each branch below fires when a side's isAttackOver flag is set and clears it, so each
    /// finished attack is handled once.
    /// </summary>
    void Update()
    {
        if (!isBegin)
            return;
        if (army.isAttackOver)//当自己进攻结束
        {
            //判断对方是否死亡
            if (enemy.isDie == false)
            {
                army.isAttackOver = false;
                //判断是否眩晕，眩晕或刚被流血致死都不能进攻
                if (enemy.thisBuffBiaoXian() == 1 || enemy.hp <= 0)//眩晕直接触发进攻结束
                {
                    enemy.beginAttack(0);//直接失败状态
                }
                else
                {
                    // Random.Range with ints excludes the maximum, giving 0 to 99. With baiGaiLv
                    // 20 and huangGaiLv 30: 0–19 is a miss (0), 20–49 is type 2, and 50–99 is type
                    // 3.
                    int suiJi = UnityEngine.Random.Range(0, 100);//计算概率哈 进攻失败概率
                    if (suiJi < enemy.direnInfo.baiGaiLv)
                    {
                        enemyInfo.ShowFloatingText("进攻失败", new Color(0.79f, 0.79f, 0.79f));
                        enemy.beginAttack(0);
                    }
                    else if (suiJi < enemy.direnInfo.baiGaiLv + enemy.direnInfo.huangGaiLv)//暴击概率
                    {
                        enemy.beginAttack(2);
                    }
                    else
                    {
                        enemy.beginAttack(3);
                    }
                }
            }
            else
            {
                // The enemy is dead; army.isAttackOver stays set so the victory branch below runs
                // once enemy becomes null.
                touEnemy[0].die();
            }
        }
        if (enemy.isAttackOver)//当敌方进攻结束
        {

            //判断我方是否死亡
            if (army.isDie == false)
            {
                enemy.isAttackOver = false;
                // A stunned player hero is forced into a failed attack after 0.5 s instead of
                // getting a new round.
                if (army.thisBuffBiaoXian() == 1)
                {
                    Invoke("shiBaiJinGong", 0.5f);//直接失败状态 ,延迟加载！！，保证从新顺序始终不变！！
                }
                else
                {
                    attackCon.huiHeOver();
                }
            }
            else//我方英雄死亡
            {
                // Our hero is dead; enemy.isAttackOver stays set so the respawn branch below runs
                // once army becomes null.
                touArmy[0].die();
            }
        }
        if (enemy == null && army.isAttackOver)//英雄胜利
        {
            currentEnemy++;
            army.isAttackOver = false;
            // After the last enemy: open the win page with the group's drop, stop the loop, and
            // record the current coordinates, as strings, as attacked, as the current position and
            // as a walked step. Then set isWin so OnDisable saves.
            if (enemyIds.Length == currentEnemy)//敌人都死光了，标识攻城结束 这里胜利了发送计算
            {
                //赢了，获得掉落信息
                bgMusic.Stop();
                winOrLose.SetActive(true);
                int dropId = GameConfigure.jiHeData.getJiHeInfoForID(GameInfo.enemyJiHeId).dropId;
                winOrLose.GetComponent<WinPage>().setInfo(1, 0, GameConfigure.dropData.getDropInfoForID(dropId));
                isBegin = false;
                //存储通过地图信息！
                UserMapInfo umi = UserConfigure.userMapData.getUserMapInfoForId(GameInfo.userGameInfo.currentMap);
                umi.attackPos.Add(new string[] { GameInfo.currentX + string.Empty, GameInfo.currentY + string.Empty });
                //当前点信息！
                umi.currentPos = new string[] { GameInfo.currentX + string.Empty, GameInfo.currentY + string.Empty };
                // 添加新走过的点！
                umi.xingZou.Add(umi.currentPos);
                isWin = true;
            }
            else//接着下一个敌人继续战斗
            {
                // createEnemy uses the incremented currentEnemy. loadPicEnemy puts that enemy in
                // slot 0, which is then revived.
                createEnemy();
                targeteFuZhi();
                enemyInfo.setInfo(enemy);
                touEnemy[0].huo();
                attackCon.huiHeOver();
            }
        }
        if (army == null && enemy.isAttackOver)//我方失败，进行一个回血，重新来过判断
        {
            enemy.isAttackOver = false;
            createArmy();//战斗中，因为死亡切换任务，如果重新加载则失效！不能加载
            // No living hero left: createArmy opened the revive page and stopped the battle.
            if (!isBegin)
                return;
            targeteFuZhi();
            armyInfo.setInfo(army);
            touArmy[0].huo();
            attackCon.huiHeOver();
        }
    }
}
