/*
 * Hero screen. Left and right step currentHero through the sorted heroPai. setHero swaps the hero
 * model under UICamera and passes the hero to shuxing and rwxs. Up and down move kuang over btns
 * through currentBtn. Enter acts on the selected button: 0 uses every jingYanDan, 1 uses one, and
 * 2 destroys the model. Button 0 becomes non-interactable when the stock reaches 0, and "up" then
 * skips it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 英雄页面
/// </summary>
public class HeroPage : MonoBehaviour {

    public GameObject leftBtn;
    public GameObject rightBtn;
    public GameObject[] zhens;
    public GameObject[] btns;
    int currentHero;
    int currentBtn;
    public ShuXingPage shuxing;
    public Transform kuang;
    public ZhuangBeiRWXS rwxs;
    public Text yaoNum;

    Transform UICamera;
    GameObject obj;
    AudioSource btnOk;

	void Start () {
        btnOk = GameObject.Find("UIMusicOK").GetComponent<AudioSource>();
        UserConfigure.userHeroData.setHeroPaiXu();
        UICamera = GameObject.Find("UICamera").transform;
        // Sorting happens before the first setHero, so currentHero indexes the sorted order.
        yaoNum.text = "X" + GameInfo.userGameInfo.jingYanDan;
        if (GameInfo.userGameInfo.jingYanDan==0)
        {
            btns[0].GetComponent<Button>().interactable = false;
            // With no jingYanDan, the cursor starts one button down, on button 1.
            addEventdirectionBtn("down");
        }
        else
        {
            btns[0].GetComponent<Button>().interactable = true;
        }
        setHero();
	}

    void OnDisable()
    {
    }

    public void addEventdirectionBtn(string str)
    {
        switch (str)
        {
            case "left":
                currentHero--;
                // The hero index clamps at both ends and returns before setHero, so the model is
                // not rebuilt.
                if (currentHero ==-1)
                {
                    currentHero = 0;
                    return;
                }
                
                setHero();
                break;
            case "right":
                currentHero++;
                if (currentHero == UserConfigure.userHeroData.heroPai.Count)
                {
                    currentHero = UserConfigure.userHeroData.heroPai.Count - 1;
                    return;
                }
                setHero();
                break;
            case "down":
                currentBtn++;
                if (currentBtn==btns.Length)
                {
                    currentBtn = btns.Length-1;
                    return;
                }
                kuang.localPosition = btns[currentBtn].transform.localPosition;
                break;
            case "up":
                currentBtn--;
                if (currentBtn==-1)
                {
                    currentBtn = 0;
                    return;
                }
                // Button 0 is skipped while it is disabled, and the cursor lands on 1.
                if (currentBtn == 0 && !btns[0].GetComponent<Button>().interactable)
                {
                    currentBtn = 1;
                }
                kuang.localPosition = btns[currentBtn].transform.localPosition;
                break;
        }
    }

    void setHero()
    {
        leftBtn.SetActive(true);
        rightBtn.SetActive(true);
        // The previous model is destroyed before a new one is created, so only one exists under
        // UICamera at a time.
        Destroy(obj);
        // The arrows are hidden at the first and last heroes.
        if (currentHero == UserConfigure.userHeroData.heroPai.Count-1)
        {
            rightBtn.SetActive(false);
        }
        if (currentHero==0)
        {
            leftBtn.SetActive(false);
        }
            
        UserHeroInfo info = UserConfigure.userHeroData.heroPai[currentHero];
        for (int i = 0; i < zhens.Length; i++)
        {
            zhens[i].SetActive(false);
        }
        // The zhens marker shows only for indices below GameInfo.heros.Count.
        if (currentHero<GameInfo.heros.Count)
        {
            zhens[currentHero].SetActive(true);
        }
        // The prefab is loaded from Resources at PathAllStatic.hero plus the hero's tieTu. It is
        // placed under UICamera, turned 180 degrees on y to face the camera, and scaled up.
        obj = Instantiate(Resources.Load(PathAllStatic.hero + info.hero.tieTu, typeof(GameObject))as GameObject);
        obj.transform.parent = UICamera;
        obj.transform.localPosition = new Vector3(-6.3f, -4.2f, 2);
        obj.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        shuxing.setHeroInfo(info);
        rwxs.setInfo(info);
    }

    public int addEventEnterBtn()
    {
        if (currentBtn==2)
        {
            btnOk.Play();
            Destroy(obj);
        }
        if (currentBtn == 1)
        {

            if (GameInfo.userGameInfo.jingYanDan > 0)
            {
                btnOk.Play();
                shuxing.setJingYan(100, 0);
                yaoNum.text = "X" + GameInfo.userGameInfo.jingYanDan;
                // Once the stock reaches 0, button 0 is disabled; the cursor stays on button 1.
                if (GameInfo.userGameInfo.jingYanDan == 0)
                {
                    btns[0].GetComponent<Button>().interactable = false;
                }
            }else
            {
                GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "经验丹数量不足");
            }
            
        }
        if (currentBtn == 0)
        {
            // The count is read once before the loop, so the number of setJingYan calls is fixed
            // by the stock at the moment of the press.
            int num = GameInfo.userGameInfo.jingYanDan;
            for (int i = 0; i < num; i++)
            {
                shuxing.setJingYan(100, 1);
            }
            yaoNum.text = "X" + GameInfo.userGameInfo.jingYanDan;
            GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "使用成功");
            // The cursor moves off button 0 once it is disabled.
            if (GameInfo.userGameInfo.jingYanDan==0)
            {
                btns[0].GetComponent<Button>().interactable = false;
                addEventdirectionBtn("down");
            }
        }
        // The caller gets whichever button was pressed, including 2, after which the model is
        // already gone.
        return currentBtn;
    }

    public int addEscEnterBtn()
    {
        // Esc destroys the model and returns -1.
        Destroy(obj);
        return -1;
    }







	void Update () {
	
	}
}
