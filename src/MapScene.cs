/*
 * Runs one grid map: on Awake it seeds default save data in PlayerPrefs on a first run, loads the
 * current map, spawns its scene prefab, places the player and draws enemy, drop, fog and portal
 * markers, then opens whichever popup applies. The overridden enter, direction and escape handlers
 * pass each key to the first active panel in a fixed order, and only when no panel takes it do
 * they move the player one cell or change scene. Update slides the visible sprite toward nextPos,
 * and on arrival DetectionState records the cell and may start a battle or drop scene. isMove
 * locks most input from the start of a step until arrival, and OnDisable writes all user data back
 * to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;
using System;
using System.Text;

/// <summary>
/// Reads isControllable, isKeyDown and moveMusic, which it does not declare and reaches through
/// Windows.
/// </summary>
public class MapScene : Windows
{
    /// <summary>
    /// Bounds both the fog grid built in createBiaoZhi and the right and down moves, which stop
    /// when the next index equals this value; 14 allows indexes 0 to 13.
    /// </summary>
    private int mapX = 14;          //地图横格数
    private int mapY = 14;          //地图竖格数

    /// <summary>
    /// Indexed [x][y] and filled in createBiaoZhi with mapX lists of mapY entries; cells that are
    /// obstacles, already walked or the start cell stay null.
    /// </summary>
    private List<List<GameObject>> miWu = new List<List<GameObject>>();

    public HeroMusicPlay bgMusic;
    /// <summary>
    /// player is shown for right and down moves and playerBei for left and up; Update keeps both at
    /// the same position, so switching which one is active does not jump.
    /// </summary>
    public GameObject player;
    public GameObject playerBei;
    /// <summary>
    /// Shown when a right or down step enters a cell with an unbeaten enemy; BackAttackMarker plays
    /// the same role for left and up, and hongkuang is shown in both cases.
    /// </summary>
    public GameObject ForwardAttackMarker;
    public GameObject BackAttackMarker;
    public GameObject hongkuang;
    public GameObject frontPage;
    public GameObject nextPage;

    /// <summary>
    /// Set at the end of a committed step and cleared by DetectionState on arrival, unless a scene
    /// change follows; while it is set, enter and escape stop before the page and dialog checks,
    /// and direction input only records the direction.
    /// </summary>
    private bool isMove;                //移动中

    /// <summary>
    /// World position the visible sprite moves toward, always produced by posFormula with z 0.35.
    /// </summary>
    private Vector3 nextPos;            //下一个跳转位置
    private Vector3 nextPosTwo;         //先位移的终点

    /// <summary>
    /// Grid coordinates of the destination cell; the direction handler updates them when a step
    /// starts, before the sprite arrives.
    /// </summary>
    private int currentX;               //当前坐标
    private int currentY;               //当前坐标

    /// <summary>
    /// Exit cell as [x, y] strings, taken from scene.nest and parsed in DetectionEnd and for the
    /// end portal.
    /// </summary>
    private string[] endPos;

    /// <summary>
    /// Last direction received, recorded even during a step, so DetectionState can replay it while
    /// the key is still held.
    /// </summary>
    private string currentFX = string.Empty;   //保存方向

    /// <summary>
    /// Rows of strings: zhangAi rows give [x, y]; guaiWu rows give [x, y, id]; drop rows give [x,
    /// y] plus an optional id, and only three-field drop rows are drawn or trigger a drop.
    /// </summary>
    private List<string[]> zhangAi;
    private List<string[]> guaiWu;
    private List<string[]> drop;
    private UserMapInfo mapInfo;

    public GameObject yinYing;

    public UserInfoViewUI infoViewUI;

    public MapStart mapStart;

    public AudioSource queDingMusic;

    public QuickRecoveryPanel QuickReviveDialog;
    /// <summary>
    /// Chooses what confirming the revive dialog runs: 0 is set when any hero is dead and leads to
    /// fuHuoWuJiang, 1 when no hero is dead but some are low and leads to huiFuAllWuJiang.
    /// </summary>
    private int kjhfType; //0恢复武将 1恢复所有武将
    private int hjHeroNum;//恢复武将个数

    public Transform liBaoParent;
    /// <summary>
    /// currentLiBao is the popup spawned by viewLiBao; ksBuy is the quick-buy panel opened when
    /// yuanBao is short, and buyOver is the restore action handed to it on confirm.
    /// </summary>
    private GameObject currentLiBao;
    private GameObject ksBuy;
    private Action buyOver;

    public GameObject MonthlyCardPanel;
    public GameObject GuidePanel;

    public GameObject ConsumeGuide;

    public GameObject tanHao;

    private void Start() {
        
    }

    /// <summary>
    /// Order matters: user data must be loaded before mapInfo is read, and the map fields must be
    /// set before createBiaoZhi and before any Detection method runs.
    /// </summary>
    private void Awake()
    {
        // Runs once per session: config JSON is loaded, a default save is written if none exists,
        // then the user save is loaded and the flag is set.
        if (!GameInfo.isLoaded)
        {
            LoadJsonInfo.LoadJson();
            // Each key is stored as a JSON array holding one object, which is the shape
            // LoadUserInfo.LoadJson reads back afterwards.
            if (!PlayerPrefs.HasKey("UserGameInfo"))
            {
                JsonData userInfo = new JsonData();
                userInfo["Id"] = "1";
                userInfo["matrix"] = "100001";
                userInfo["glod"] = "5000";
                userInfo["yuanBao"] = "0";
                userInfo["name"] = "主公";
                userInfo["lv"] = "40";
                userInfo["jingYan"] = "0";
                userInfo["jingYanDan"] = "0";
                userInfo["yao1"] = "0";
                userInfo["yao2"] = "0";
                userInfo["yao3"] = "0";
                userInfo["yao4"] = "0";
                userInfo["currentMap"] = "81007";

                JsonData myWujiang = new JsonData();
                myWujiang["hero"] = "100001";
                myWujiang["dengJi"] = "40";
                myWujiang["exp"] = "0";
                myWujiang["hp"] = "-100";
                myWujiang["zb"] = "0,0,0,0";

                JsonData userMap = new JsonData();
                userMap["Id"] = "81007";
                userMap["xingZou"] = string.Empty;
                userMap["currentPos"] = string.Empty;
                userMap["attackPos"] = string.Empty;
                userMap["dropPos"] = string.Empty;
                // Wrapping ToJson output in brackets makes each stored value a one-element array;
                // the equipment list starts as an empty array.
                PlayerPrefs.SetString("UserGameInfo", "[" + userInfo.ToJson() + "]");
                PlayerPrefs.SetString("UserHeroInfo", "[" + myWujiang.ToJson() + "]");
                PlayerPrefs.SetString("UserMapInfo", "[" + userMap.ToJson() + "]");
                PlayerPrefs.SetString("UserZBInfo", "[]");
                PlayerPrefs.SetString("liBao", string.Empty);

                PlayerPrefs.Save();
            }
            LoadUserInfo.LoadJson();
            GameInfo.isLoaded = true;
            GameInfo.setUserInfo(1);
        }

        // The map record is found by the user's currentMap id; its scene data drives music,
        // layout, markers and portals.
        mapInfo = UserConfigure.userMapData.getUserMapInfoForId(GameInfo.userGameInfo.currentMap);
        bgMusic.playBgMusic(mapInfo.scene.musicID);

        // The scene's prefab is loaded from Resources under the scenes prefix and instantiated at
        // its own stored transform.
        Instantiate(Resources.Load(PathAllStatic.scenes + mapInfo.scene.path, typeof(GameObject)) as GameObject);

        // A currentPos holding only one element carries no x/y pair, so the player starts on the
        // scene's start cell, which setCurrentPos also marks as walked.
        if (mapInfo.currentPos.Length == 1)
        {
            setCurrentPos(mapInfo.scene.start);
        }
        initialPos(int.Parse(mapInfo.currentPos[0]), int.Parse(mapInfo.currentPos[1]));

        endPos = mapInfo.scene.nest;

        zhangAi = mapInfo.scene.zhangAi;
        guaiWu = mapInfo.scene.guaiWu;
        drop = mapInfo.scene.drop;

        infoViewUI.setInfo();

        #region 恢复武将
        // While GameInfo.isAttack is false (escape resets it before leaving for HomeScene) the map
        // start panel is shown and the flag is set; on later loads the revive check runs instead.
        if (!GameInfo.isAttack)
        {
            mapStart.gameObject.SetActive(true);
            mapStart.setInfo(mapInfo.scene);
            GameInfo.isAttack = true;
        }
        else
        {
            huiFuTanKuang();
        }
        #endregion

        #region 判断抽奖弹框出现
        chouJiangTanHao();
        #endregion

        #region 判断强化弹出
        qiangHuaTanHao();
        #endregion

        // The failure flag is consumed here, so the consume guide appears once for each failure.
        if (GameInfo.isFaild)
        {
            GameInfo.isFaild = false;
            ConsumeGuide.SetActive(true);            
        }
        createBiaoZhi();

        #region 新手引导显示
        // The guide opens only while isYinDao is false and sets it, so it shows once for as long
        // as that flag stays set.
        if (!GameInfo.isYinDao)
        {
            GameInfo.isYinDao = true;
            GuidePanel.SetActive(true);
        }
        #endregion

        // Shows tanHao on every load, whatever flags the checks above set.
        viewTanHao();
    }
    //抽奖弹框
    private void chouJiangTanHao()
    {
        // Either key holding exactly "false" sets flag 2; a missing key returns an empty string
        // from PlayerPrefs and sets nothing.
        if (PlayerPrefs.GetString("cjGlod") == "false")
        {
            GameInfo.isTanHaos[2] = true;
        }
        if (PlayerPrefs.GetString("cjYuanBao") == "false")
        {
            GameInfo.isTanHaos[2] = true;
        }
    }
    //弹框显示
    private void qiangHuaTanHao()
    {
        // Stops at the first item in shenZB whose dengJi is below the player level and sets flag
        // 3; an empty list sets nothing.
        for (int i = 0; i < UserConfigure.userZBData.shenZB.Count; i++)
        {
            if (UserConfigure.userZBData.shenZB[i].dengJi < GameInfo.userGameInfo.lv)
            {
                GameInfo.isTanHaos[3] = true;
                return;
            }
        }
    }
    private void viewTanHao()
    {
        tanHao.SetActive(true);
    }

    /// <summary>
    /// Picks the first path in liBaoPaths that is not listed in liBaos and whose liBaoOver flag is
    /// clear, then sets that flag so it is not offered again. Example: paths [A, B, C], liBaos [A],
    /// all flags clear gives B, and liBaoOver[1] becomes true.
    /// </summary>
    private void viewLiBao()
    {
        bool exists = false;
        string path = string.Empty;
        for (int i = 0; i < GameInfo.liBaoPaths.Length; i++)
        {
            exists = false;
            for (int j = 0; j < GameInfo.liBaos.Length; j++)
            {
                if (GameInfo.liBaos[j] == GameInfo.liBaoPaths[i])
                {
                    exists = true;
                    break;
                }
            }
            if (GameInfo.liBaoOver[i])
            {
                continue;
            }
            if (!exists)
            {
                path = GameInfo.liBaoPaths[i];
                GameInfo.liBaoOver[i] = true;
                break;
            }
        }
        // When no path qualifies, no popup is created and liBaoParent stays as it was.
        if (path == string.Empty)
        {
            return;
        }
        liBaoParent.gameObject.SetActive(true);
        currentLiBao = Instantiate(Resources.Load(PathAllStatic.tanChuPath + path, typeof(GameObject)) as GameObject);
        // Parenting comes first, so the zero local position and unit scale place the popup at
        // liBaoParent's origin.
        currentLiBao.transform.parent = liBaoParent;
        currentLiBao.transform.localPosition = Vector3.zero;
        currentLiBao.transform.localScale = Vector3.one;

        // Resets the popup's button selection to its first entry.
        currentLiBao.GetComponent<BtnChangeTool>().setCurrentNum(0);
    }
    /// <summary>
    /// Writes map, hero, game and equipment data back and saves; this runs on every scene change
    /// away from the map.
    /// </summary>
    private void OnDisable()
    {
        GameInfo.setUserMapInfo();
        GameInfo.setUserHeroInfo();
        GameInfo.setUserGameInfo();
        GameInfo.setUserZBInfo();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads each hero's HP slider by index, so touXiang needs at least heros.Count entries. Dead
    /// heroes take priority: values [0, 0.3, 1] give one dead hero, kjhfType 0 and a count of 1,
    /// yet flag 0 is still set for the 0.3 hero because the loop runs to the end.
    /// </summary>
    private void huiFuTanKuang()
    {
        bool hasSiRen = false;//是否有死人
        bool isHP50 = false;//是否有血低于一半
        int num = 0;//死人数量
        for (int i = 0; i < GameInfo.heros.Count; i++)
        {
            if (infoViewUI.touXiang[i].hp.value == 0)//死人
            {
                hasSiRen = true;
                num += 1;
            }
            else if (infoViewUI.touXiang[i].hp.value < 0.5f)//血低于一般
            {
                isHP50 = true;
                GameInfo.isTanHaos[0] = true;
            }
        }
        if (hasSiRen)
        {
            QuickReviveDialog.gameObject.SetActive(true);
            QuickReviveDialog.setType(num);
            kjhfType = 0;
            hjHeroNum = num;
            QuickReviveDialog.gameObject.GetComponent<BtnChangeTool>().setCurrentNum(0);
            return;
        }
        if (isHP50)
        {
            QuickReviveDialog.gameObject.SetActive(true);
            QuickReviveDialog.setType();
            kjhfType = 1;
            QuickReviveDialog.gameObject.GetComponent<BtnChangeTool>().setCurrentNum(0);
            return;
        }
        // No hero needs restoring, so a gift popup is offered instead.
        viewLiBao();
    }
    #region 初始化位置
    /// <summary>
    /// Stores the given array as the current position and appends it to xingZou only when that x/y
    /// pair is absent, so xingZou holds no duplicate cells.
    /// </summary>
    private void setCurrentPos(string[] pos)
    {
        mapInfo.currentPos = pos;
        if (!DetectionXingZou(pos[0], pos[1]))
        {
            mapInfo.xingZou.Add(pos);
        }
    }
    //初始化位置
    private void initialPos(int initX, int initY)
    {
        currentX = initX;
        currentY = initY;
        // Camera z is fixed at 10, and yinYing sits 0.3 above the player and one unit nearer on z.
        player.transform.position = posFormula(initX, initY, 0.35f);
        Camera.main.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, 10);
        playerBei.transform.position = player.transform.position;
        yinYing.transform.position = player.transform.position + new Vector3(0, 0.3f, -1);
        nextPos = posFormula(initX, initY, 0.35f);
    }
    #endregion

    #region UI跳转
    /// <summary>
    /// Maps grid cells to an isometric layout: each x step adds (-2, -1.24) and each y step adds
    /// (+2, -1.24). Example: (0,0) gives (0, -6.7), (1,0) gives (-2, -7.94) and (0,1) gives (2,
    /// -7.94).
    /// </summary>
    private Vector3 posFormula(int _x, int _y, float _z)
    {
        return new Vector3(-2 * _x + 2 * _y, (-6.7f - 1.24f * _x - 1.24f * _y), _z);
    }
    #endregion

    #region 地图生成

    /// <summary>
    /// Coordinates are compared as strings with attackPos, so only an exact text match counts as
    /// beaten; beaten enemies get no marker.
    /// </summary>
    private void createGuaiWu(string nX, string nY, int id)
    {
        bool isBattle = false;
        for (int i = 0; i < mapInfo.attackPos.Count; i++)
        {
            if (nX == mapInfo.attackPos[i][0] && nY == mapInfo.attackPos[i][1])
            {
                isBattle = true;
            }
        }        
        if (!isBattle)
        {
            JiHeInfo jhInfo = GameConfigure.jiHeData.getJiHeInfoForID(id);
            GameObject ghPrefab = Instantiate(Resources.Load(PathAllStatic.attackBiaoZhi, typeof(GameObject)) as GameObject);
            ghPrefab.GetComponent<SpriteRenderer>().sprite = Resources.Load(PathAllStatic.attackPicBiaoZhi + jhInfo.tieTu, typeof(Sprite)) as Sprite;
            // The marker is raised 0.7 above the cell and drawn at half scale, with z 0.1 in front
            // of the player's 0.35.
            ghPrefab.transform.position = posFormula(int.Parse(nX), int.Parse(nY), 0.1f) + new Vector3(0, 0.7f);
            ghPrefab.transform.localScale = new Vector3(0.5f, 0.5f,1);
        }
    }

    private void createBiaoZhi()
    {
        //敌人
        for (int i = 0; i < guaiWu.Count; i++)
        {
            createGuaiWu(guaiWu[i][0], guaiWu[i][1], int.Parse(guaiWu[i][2]));
        }
        //宝箱
        for (int i = 0; i < drop.Count; i++)
        {
            // A drop already recorded in dropPos, or a row without an id, gets no chest object.
            bool isDrop = false;
            for (int j = 0; j < mapInfo.dropPos.Count; j++)
            {
                if (drop[i][0] == mapInfo.dropPos[j][0] && drop[i][1] == mapInfo.dropPos[j][1])
                {
                    isDrop = true;
                }
            }
            if (!isDrop && drop[i].Length == 3)//3个参数才会绘制
            {
                DropInfo dInfo = GameConfigure.dropData.getDropInfoForID(int.Parse(drop[i][2]));
                GameObject dropPrefab = Instantiate(Resources.Load(PathAllStatic.hero + dInfo.tieTu, typeof(GameObject)) as GameObject);
                dropPrefab.transform.position = posFormula(int.Parse(drop[i][0]), int.Parse(drop[i][1]), 0.1f) - new Vector3(0.38f, 0.54f, 0) + new Vector3(0.2f,0);
                dropPrefab.transform.localScale = new Vector3(1f, 1f, 1);
            }
        }

        //迷雾
        for (int i = 0; i < mapX; i++)
        {
            miWu.Add(new List<GameObject>());
            for (int j = 0; j < mapY; j++)
            {
                miWu[i].Add(null);
                if (DetectionObstacle(i, j))
                {
                    continue;
                }
                // Integers are turned into strings here because xingZou and start store string
                // coordinates.
                if (DetectionXingZou(i + string.Empty, j + string.Empty))
                {
                    continue;
                }
                if (i + string.Empty == mapInfo.scene.start[0] && j + string.Empty == mapInfo.scene.start[1])
                {
                    continue;
                }
                GameObject ghPrefab = Instantiate(Resources.Load("BiaoZhi/miwu", typeof(GameObject)) as GameObject);
                ghPrefab.transform.position = posFormula(i, j, 0.25f);
                miWu[i][j] = ghPrefab;
            }
        }
        //传送阵
        GameObject startChuanSong = Instantiate(Resources.Load("Scenes/sucai/chuansong0100", typeof(GameObject)) as GameObject);
        startChuanSong.transform.position = posFormula(int.Parse(mapInfo.scene.start[0]), int.Parse(mapInfo.scene.start[1]), 0.1f) + new Vector3(0, 0.45f, 0) ;
        GameObject endChuanSong = Instantiate(Resources.Load("Scenes/sucai/chuansong0101", typeof(GameObject)) as GameObject);
        endChuanSong.transform.position = posFormula(int.Parse(endPos[0]), int.Parse(endPos[1]), 0.1f) + new Vector3(0, 0.45f, 0);
    }
    //行走判断
    private bool DetectionXingZou(string mX, string mY)
    {
        // Linear scan by string comparison; returns true on the first walked entry with a matching
        // x and y.
        for (int i = 0; i < mapInfo.xingZou.Count; i++)
        {
            if (mapInfo.xingZou[i][0] == mX && mapInfo.xingZou[i][1] == mY)
            {
                return true;
            }
        }
        return false;
    }
    //攻打状态判断
    private int DetectionAttack(int mX, int mY)
    {
        // The first guaiWu row at the cell decides: it returns 0 if the cell is in attackPos,
        // otherwise that row's id, so an enemy whose id is 0 reads the same as no enemy.
        for (int i = 0; i < guaiWu.Count; i++)
        {
            if (mX == int.Parse(guaiWu[i][0]) && mY == int.Parse(guaiWu[i][1]))
            {
                for (int j = 0; j < mapInfo.attackPos.Count; j++)
                {
                    if (mX + string.Empty == mapInfo.attackPos[j][0] && mY + string.Empty == mapInfo.attackPos[j][1])
                    {
                        return 0;
                    }
                }
                return int.Parse(guaiWu[i][2]);
            }
        }
        return 0;
    }
    //挖宝判断
    private int DetectionChest(int mX, int mY)
    {
        // Rows with fewer than three fields are skipped, so drops without an id never trigger the
        // drop scene.
        for (int i = 0; i < drop.Count; i++)
        {
            if (drop[i].Length < 3)
            {
                continue;
            }            
            if (mX == int.Parse(drop[i][0]) && mY == int.Parse(drop[i][1]))
            {
                for (int j = 1; j < mapInfo.dropPos.Count; j++)
                {
                    if (mX == int.Parse(mapInfo.dropPos[j][0]) && mY == int.Parse(mapInfo.dropPos[j][1]))
                    {
                        return 0;
                    }
                }
                // Reached when the inner scan found no recorded position at this cell; the id then
                // sends DetectionState to the drop scene.
                return int.Parse(drop[i][2]);
            }
        }
        return 0;
    }
    //障碍判断
    private bool DetectionObstacle(int mX, int mY)
    {
        // Parses each obstacle row on every call; true means a move into this cell is refused.
        for (int i = 0; i < zhangAi.Count; i++)
        {
            if (mX == int.Parse(zhangAi[i][0]) && mY == int.Parse(zhangAi[i][1]))
            {
                return true;
            }
        }
        return false;
    }
    //起始位置判断
    private bool DetectionStart(int mX, int mY)
    {
        // Compared against the scene start cell, not mapInfo.currentPos.
        if (mX == int.Parse(mapInfo.scene.start[0]) && mY == int.Parse(mapInfo.scene.start[1]))
        {
            return true;
        }
        return false;
    }
    //终点位置判断
    private bool DetectionEnd(int mX, int mY)
    {
        if (mX == int.Parse(endPos[0]) && mY == int.Parse(endPos[1]))
        {
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Charges the dialog's total price, then refills every hero whose slider reads 0 to getHPAll.
    /// </summary>
    private void fuHuoWuJiang()
    {
        GameInfo.userGameInfo.yuanBao -= QuickReviveDialog.GetComponent<QuickRecoveryPanel>().allJiaGe;
        for (int i = 0; i < GameInfo.heros.Count; i++)
        {
            //死人
            if (infoViewUI.touXiang[i].hp.value == 0)
            {
                UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]).hp = UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]).getHPAll();
            }
        }
        // The sliders are refreshed only after the HP writes, because the loop above reads death
        // from their old values.
        infoViewUI.setInfo();
        viewTanHao();
        IGamePay._user.gameBuyItem("54");
        IGamePay._user.gameUseItem("54");
    }

    /// <summary>
    /// Same charge and refill as fuHuoWuJiang but for heroes whose slider is nonzero, leaving dead
    /// heroes untouched.
    /// </summary>
    private void huiFuAllWuJiang()
    {
        GameInfo.userGameInfo.yuanBao -= QuickReviveDialog.GetComponent<QuickRecoveryPanel>().allJiaGe;
        for (int i = 0; i < GameInfo.heros.Count; i++)
        {
            if (infoViewUI.touXiang[i].hp.value != 0)//活人
            {
                UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]).hp = UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]).getHPAll();
            }
        }
        infoViewUI.setInfo();
        viewTanHao();
        IGamePay._user.gameBuyItem("53");
        IGamePay._user.gameUseItem("53");
    }

    /// <summary>
    /// Closes the guide panel; a monthly card owner not yet served today then gets the monthly
    /// notice, whichever key closed the guide.
    /// </summary>
    private void closeGuide()
    {
        GuidePanel.SetActive(false);
        if (GameInfo.hasYueKa && !GameInfo.todayYK)
        {
            GameInfo.todayYK = true;
            MonthlyCardPanel.SetActive(true);
        }
    }

    #region 控制事件
    //确定事件
    public override void addEventEnterBtn()
    {
        // Each open panel below takes the key and returns, so this order sets which panel has
        // priority when several are active.
        base.addEventEnterBtn();

        if (!isControllable)
        {
            return;
        }

        if (GuidePanel.activeSelf)
        {
            queDingMusic.Play();
            closeGuide();
            return;
        }

        if (MonthlyCardPanel.activeSelf)
        {
            queDingMusic.Play();
            MonthlyCardPanel.SetActive(false);
            // Closing the monthly notice with enter or with escape grants the same 30 yuanBao.
            GameInfo.userGameInfo.yuanBao += 30;
            GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得30元宝");
            return;
        }

        if (ConsumeGuide.activeSelf)
        {
            // The guide reports the chosen entry: 0 and 2 open UIScene at different pages, 1
            // offers a gift and 3 shows an ad.
            int type = ConsumeGuide.GetComponent<XiaoFeiYinDao>().addEventEnterBtn();
            if (type == 0)
            {
                queDingMusic.Play();
                UIScene.nowPageNum = 3;
                GameInfo.nextScene = "UIScene";
                Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
            }
            else if (type == 1)
            {
                // Clears the shown flag at index 1 so viewLiBao may pick that path again.
                GameInfo.liBaoOver[1] = false;
                viewLiBao();
            }
            else if (type == 2)
            {
                queDingMusic.Play();
                UIScene.nowPageNum = 6;
                GameInfo.nextScene = "UIScene";
                Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
            }
            else if (type == 3)//广告
            {
                IGamePay._user.ADSplash();
            }
            return;
        }

        // While a purchase is in progress, every key below this point is ignored.
        if (IGamePay._user.isBuy)
        {
            return;
        }

        if (isMove)
        {
            return;
        }

        if (frontPage.activeSelf)
        {
            queDingMusic.Play();
            frontPage.GetComponent<FrontPage>().addEventEnterBtn();
            return;
        }
        if (nextPage.activeSelf)
        {
            queDingMusic.Play();
            nextPage.GetComponent<NextPage>().addEventEnterBtn();
            return;
        }
        if (currentLiBao != null && currentLiBao.activeSelf)
        {
            currentLiBao.GetComponent<LiBaoInfo>().addEventEnterBtn();
            return;
        }
        if (ksBuy != null && ksBuy.activeSelf)
        {
            // buyOver is handed on so that finishing the quick buy runs the restore chosen when
            // the panel opened.
            ksBuy.GetComponent<KuaiSuBuy>().addEventEnterBtn(buyOver);
            return;
        }
        if (QuickReviveDialog.gameObject.activeSelf)
        {
            // A result of 1 counts as cancel and goes through the escape handler, which hides the
            // dialog because the panels checked before it are closed.
            if (QuickReviveDialog.gameObject.GetComponent<BtnChangeTool>().addEventEnterBtn() == 1)
            {
                addEventEscBtn();
                return;
            }
            if (kjhfType == 0)//恢复武将
            {              
                // Enough yuanBao restores at once; otherwise a quick-buy panel opens and the
                // restore is stored to run later.
                if (GameInfo.userGameInfo.yuanBao >= QuickReviveDialog.GetComponent<QuickRecoveryPanel>().allJiaGe)//元宝足够，直接恢复
                {
                    fuHuoWuJiang();
                }
                else
                {
                    ksBuy = GameInfo.ksBuy(GameObject.Find("Canvas").transform, 0);
                    buyOver = fuHuoWuJiang;
                }
            }
            else if (kjhfType == 1)//恢复所有武将
            {
                if (GameInfo.userGameInfo.yuanBao >= QuickReviveDialog.GetComponent<QuickRecoveryPanel>().allJiaGe)
                {
                    huiFuAllWuJiang();
                }
                else
                {
                    ksBuy = GameInfo.ksBuy(GameObject.Find("Canvas").transform, 0);
                    buyOver = huiFuAllWuJiang;
                }
            }
            // The dialog closes in both branches, including when the restore is still waiting on
            // the quick-buy panel.
            QuickReviveDialog.gameObject.SetActive(false);
            infoViewUI.setInfo();
            viewTanHao();
            return;
        }
        // No panel claimed the key, so UIScene opens with page -1.
        queDingMusic.Play();
        UIScene.nowPageNum = -1;
        GameInfo.nextScene = "UIScene";
        Camera.main.GetComponent<Animator>().SetTrigger("nextScene"); //无选择转到UI界面
    }
    //迷雾删除
    public void miWuRemove()
    {
        if (miWu[currentX][currentY] != null)
        {
            miWu[currentX][currentY].GetComponent<Animator>().speed = 1;
        }
    }
    //移动事件
    public override void addEventdirectionBtn(string str)
    {
        base.addEventdirectionBtn(str);

        if (!isControllable)
        {
            return;
        }
        if (GuidePanel.activeSelf)
        {
            closeGuide();
            return;
        }
        if (MonthlyCardPanel.activeSelf)
        {
            return;
        }

        if (ConsumeGuide.activeSelf)
        {
            moveMusic.Play();
            ConsumeGuide.GetComponent<XiaoFeiYinDao>().addEventdirectionBtn(str);
            return;
        }

        if (IGamePay._user.isBuy)
        {
            return;
        }

        // Recorded before the isMove check, so a direction pressed during a step is the one
        // DetectionState replays on arrival.
        currentFX = str;

        if (isMove)
        {
            return;
        }

        if (frontPage.activeSelf)
        {
            moveMusic.Play();
            frontPage.GetComponent<FrontPage>().addEventdirectionBtn(str);
            return;
        }
        if (nextPage.activeSelf)
        {
            moveMusic.Play();
            nextPage.GetComponent<NextPage>().addEventdirectionBtn(str);
            return;
        }
        if (ksBuy != null && ksBuy.activeSelf)
        {
            moveMusic.Play();
            ksBuy.GetComponent<KuaiSuBuy>().addEventdirectionBtn(str);
            return;
        }
        if (QuickReviveDialog.gameObject.activeSelf)
        {
            moveMusic.Play();
            QuickReviveDialog.gameObject.GetComponent<BtnChangeTool>().addEventdirectionBtn(str);
            return;
        }
        if (currentLiBao != null && currentLiBao.activeSelf)
        {
            moveMusic.Play();
            currentLiBao.GetComponent<LiBaoInfo>().addEventdirectionBtn(str);
            return;
        }

        // Each case faces the right sprite, refuses a move off the grid or into an obstacle with a
        // stand trigger, flags an unbeaten enemy ahead, then commits the new cell. Example:
        // currentX 13 with "right" gives nRight 14, which equals mapX, so the player stays.
        switch (str)
        {
            case "right":
                if (!player.activeSelf)
                {
                    player.SetActive(true);
                    playerBei.SetActive(false);
                }

                player.GetComponent<Animator>().SetTrigger("run");
                player.transform.localScale = new Vector3(-1, 1, 1);

                int nRight = currentX + 1;
                if (nRight == mapX)
                {
                    player.GetComponent<Animator>().SetTrigger("stand");
                    return;
                }
                if (DetectionObstacle(nRight, currentY))
                {
                    player.GetComponent<Animator>().SetTrigger("stand");
                    return;
                }
                // Only the marker is shown here; the battle itself starts in DetectionState when
                // the sprite reaches the cell.
                if (DetectionAttack(nRight, currentY) != 0)
                {
                    ForwardAttackMarker.SetActive(true);
                    hongkuang.SetActive(true);
                }
                currentX = nRight;
                nextPos = posFormula(currentX, currentY, 0.35f);
                miWuRemove();
                break;
            case "left":
                if (!playerBei.activeSelf)
                {
                    player.SetActive(false);
                    playerBei.SetActive(true);
                }

                playerBei.GetComponent<Animator>().SetTrigger("run");
                playerBei.transform.localScale = new Vector3(1, 1, 1);

                int nLeft = currentX - 1;
                if (nLeft == -1)
                {
                    playerBei.GetComponent<Animator>().SetTrigger("stand");
                    return;
                }
                if (DetectionObstacle(nLeft, currentY))
                {
                    playerBei.GetComponent<Animator>().SetTrigger("stand");
                    return;
                }
                if (DetectionAttack(nLeft, currentY) != 0)
                {
                    BackAttackMarker.SetActive(true);
                    hongkuang.SetActive(true);
                }
                currentX = nLeft;
                nextPos = posFormula(currentX, currentY, 0.35f);
                miWuRemove();
                break;
            case "down":
                if (!player.activeSelf)
                {
                    player.SetActive(true);
                    playerBei.SetActive(false);
                }

                player.GetComponent<Animator>().SetTrigger("run");
                player.transform.localScale = new Vector3(1, 1, 1);

                int nDown = currentY + 1;
                if (nDown == mapY)
                {
                    player.GetComponent<Animator>().SetTrigger("stand");
                    return;
                }
                if (DetectionObstacle(currentX, nDown))
                {
                    player.GetComponent<Animator>().SetTrigger("stand");
                    return;
                }
                if (DetectionAttack(currentX, nDown) != 0)
                {
                    ForwardAttackMarker.SetActive(true);
                    hongkuang.SetActive(true);
                }
                currentY = nDown;
                nextPos = posFormula(currentX, currentY, 0.35f);
                miWuRemove();
                break;
            case "up":
                if (!playerBei.activeSelf)
                {
                    player.SetActive(false);
                    playerBei.SetActive(true);
                }

                playerBei.GetComponent<Animator>().SetTrigger("run");
                playerBei.transform.localScale = new Vector3(-1, 1, 1);

                int nUp = currentY - 1;
                if (nUp == -1)
                {
                    playerBei.GetComponent<Animator>().SetTrigger("stand");
                    return;
                }
                if (DetectionObstacle(currentX, nUp))
                {
                    playerBei.GetComponent<Animator>().SetTrigger("stand");
                    return;
                }
                if (DetectionAttack(currentX, nUp) != 0)
                {
                    BackAttackMarker.SetActive(true);
                    hongkuang.SetActive(true);
                }
                currentY = nUp;
                nextPos = posFormula(currentX, currentY, 0.35f);
                miWuRemove();
                break;
            default:
                break;
        }
        // Blocked moves return above and leave input open; a committed step stays locked until
        // DetectionState clears the flag.
        isMove = true;
    }

    public override void addEventEscBtn()
    {
        // Panels are closed in a fixed order; this order differs from the enter handler's for the
        // gift, revive and quick-buy panels.
        base.addEventEscBtn();

        if (!isControllable)
        {
            return;
        }

        if (GuidePanel.activeSelf)
        {
            closeGuide();
            return;
        }

        if (MonthlyCardPanel.activeSelf)
        {
            MonthlyCardPanel.SetActive(false);
            GameInfo.userGameInfo.yuanBao += 30;
            GameInfo.tanKuang(GameObject.Find("Canvas").transform, "获得30元宝");
            return;
        }

        if (ConsumeGuide.activeSelf)
        {
            ConsumeGuide.SetActive(false);
            return;
        }

        if (IGamePay._user.isBuy)
        {
            return;
        }

        if (isMove)
        {
            return;
        }

        if (frontPage.activeSelf)
        {
            frontPage.SetActive(false);
            return;
        }
        if (nextPage.activeSelf)
        {
            nextPage.SetActive(false);
            return;
        }
        if (currentLiBao != null && currentLiBao.activeSelf)
        {
            currentLiBao.GetComponent<LiBaoInfo>().addEventEscBtn();
            return;
        }
        if (QuickReviveDialog.gameObject.activeSelf)
        {
            QuickReviveDialog.gameObject.SetActive(false);
            return;
        }
        if (ksBuy != null && ksBuy.activeSelf)
        {
            ksBuy.GetComponent<KuaiSuBuy>().addEventEscBtn();
            return;
        }

        // With nothing open, escape clears isAttack so the next map load shows the start panel,
        // then leaves for HomeScene.
        GameInfo.isAttack = false;
        GameInfo.nextScene = "HomeScene";
        Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
    }
    #endregion

    private void Update()
    {
        cameraPos();
        #region 方型位移
        // Moves the visible sprite 4 units per second and copies its position to the other sprite
        // and the camera. At 60 fps a step from (0, -6.7) to (-2, -7.94), about 2.35 units long,
        // takes about 0.59 s.
        if (player.activeSelf && player.transform.position != nextPos)
        {
            player.transform.position = Vector3.MoveTowards(player.transform.position, nextPos, Time.deltaTime * 4);
            Camera.main.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, 10);
            playerBei.transform.position = player.transform.position;
            // MoveTowards lands exactly on nextPos, so this equality holds on the arrival frame
            // and DetectionState runs once per step.
            if (player.transform.position == nextPos)
            {
                DetectionState();
            }
        }
        else if (player.transform.position == nextPos)
        {   
            isStopMove();
        }

        if (playerBei.activeSelf && playerBei.transform.position != nextPos)
        {
            playerBei.transform.position = Vector3.MoveTowards(playerBei.transform.position, nextPos, Time.deltaTime * 4);
            player.transform.position = playerBei.transform.position;
            Camera.main.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, 10);
            if (playerBei.transform.position == nextPos)
            {
                DetectionState();
            }
        }
        else if (playerBei.transform.position == nextPos)
        {
            isStopMove();
        }
        #endregion
    }
    //判断人物是否停止方向键输入
    private void isStopMove()
    {
        if (!isKeyDown)
        {
            player.GetComponent<Animator>().SetTrigger("stand");
            playerBei.GetComponent<Animator>().SetTrigger("stand");
        }

    }
    #region 状态判断
    //状态判断
    private void DetectionState()
    {
        // A battle is checked first, and the cell is stored in GameInfo before leaving, without
        // being added to the walked list here.
        if (DetectionAttack(currentX, currentY) != 0) //Battle Attcak
        {
            GameInfo.enemyJiHeId = DetectionAttack(currentX, currentY);
            GameInfo.currentX = currentX;
            GameInfo.currentY = currentY;
            GameInfo.nextScene = "BattlefieldScene";
            Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
            return;
        }
        // Records the cell as walked and current before the chest, start and end checks.
        setCurrentPos(new string[] { currentX + string.Empty, currentY + string.Empty });
        if (DetectionChest(currentX, currentY) != 0)
        {
            GameInfo.dropId = DetectionChest(currentX, currentY);
            // The chest cell is recorded before leaving, so the drop is skipped on later visits.
            mapInfo.dropPos.Add(new string[] { currentX + string.Empty, currentY + string.Empty });
            GameInfo.nextScene = "DropAttackScene";
            Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
            return;
        }
        // Input unlocks only here, after the scene changing cases above have returned.
        isMove = false;
        if (DetectionStart(currentX, currentY))
        {
            Debug.Log("出生点");
            if (mapInfo.scene.frontId != 0)
            {
                frontPage.SetActive(true);
                frontPage.GetComponent<FrontPage>().frontId = mapInfo.scene.frontId;
            }
            return;
        }
        if (DetectionEnd(currentX, currentY))
        {
            Debug.Log("通关点");
            if (mapInfo.scene.nextId != 0)
            {
                nextPage.SetActive(true);
                nextPage.GetComponent<NextPage>().nextId = mapInfo.scene.nextId;
            }
            else
            {
                GameInfo.tanKuang(GameObject.Find("Canvas").transform, "敬请期待");
            }
            return;
        }

        // Holding the key replays the last direction, which gives continuous walking cell by cell.
        if (isKeyDown)
        {
            addEventdirectionBtn(currentFX);
        }
    }
    #endregion

    /// <summary>
    /// Keeps yinYing 0.35 above and one unit nearer on z than the visible sprite; Update calls it
    /// before moving, so it trails by one frame.
    /// </summary>
    public void cameraPos() {
        if (player.activeSelf)
        {
            yinYing.transform.position = player.transform.position + new Vector3(0,0.35f,-1);
        }
        else if (playerBei.activeSelf)
        {
            yinYing.transform.position = playerBei.transform.position + new Vector3(0, 0.35f, -1);
        }
    }
}
