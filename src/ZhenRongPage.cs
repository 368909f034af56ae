/*
 * Drives the team-formation page with direction and enter events over three rows held in
 * currentHang: 0 is the slot buttons (touBtns), 1 is the candidate row (diBan), and 2 is the
 * quick-action buttons (KuaiJieBtns). setTouInfo redraws the team portraits and rebuilds the
 * candidate row for the selected slot. Enter on row 1 places the highlighted hero into the slot.
 * Enter on row 2 runs the one-click deployment or returns -1. The team is kept both in
 * GameInfo.heros and in GameInfo.userGameInfo.matrix, and both are updated together.
 */
using UnityEngine;
using System;
using LitJson;

public class ZhenRongPage : MonoBehaviour 
{
    public UnityEngine.UI.Text[] names;
	public BtnChangeTool touBtns;
	public BtnChangeTool KuaiJieBtns;
	public ZhenRongDiBan diBan;
	public TouXiang[] touXiangs;
	public int currentHang;
    public GameObject huangKuang;
    private AudioSource btnOk;
	void Start () 
    {
        // Expects a scene object named UIMusicOK.
        btnOk = GameObject.Find("UIMusicOK").GetComponent<AudioSource>();
        UserConfigure.userHeroData.setHeroPaiXu();
		setTouInfo();
		KuaiJieBtns.kuang.SetActive(false);
		// Starting from row 0, two down steps put focus on the quick-action row; the second step
		// is clamped there if the first already skipped an empty candidate row.
		addEventdirectionBtn("down");
		addEventdirectionBtn("down");
    }
	void setTouInfo()
    {
		for (int i = 0;i < touXiangs.Length;i++)
        {
            names[i].text = string.Empty;    
            // Slots beyond the team, or slots holding id 0, get an empty portrait.
            if ( i < GameInfo.heros.Count && GameInfo.heros[i] != 0)
            {
                changeTouInfo(i);
            }
            else
            {
				touXiangs[i].loadIconInfo();
			}
		}
		diBan.resetDiBan(touBtns.currentNum);
		if (diBan.zhenHeros.Count == 0)
        {
			KuaiJieBtns.btns[0].GetComponent<UnityEngine.UI.Button>().interactable = false;
		}
	}

    void OnDisable()
    {
    }
	void changeTouInfo(int i)
    {
		touXiangs[i].loadIconInfo(UserConfigure.userHeroData.getUserHeroInfoForHero(GameInfo.heros[i]));
        names[i].text = GameConfigure.heroData.getHeroInfoForID(GameInfo.heros[i]).name;
    }
	public void addEventdirectionBtn(string str)
    {
		switch (str)
        {
            case "left":
                if (currentHang == 0)
                {
                    touBtns.addEventdirectionBtn(str);
                    diBan.resetDiBan(touBtns.currentNum);
                }
                else if (currentHang == 1)
                {
                    diBan.addEventdirectionBtn(str);
                }
                else if (currentHang == 2)
                {
                    if (diBan.zhenHeros.Count != 0)
                    {
                        KuaiJieBtns.addEventdirectionBtn(str);
                    }
                }
                break;
            case "right":
                if (currentHang == 0)
                {
                    // The slot cursor never moves right from an empty slot, which keeps the
                    // selection from going more than one slot past the team.
                    if (touBtns.currentNum < GameInfo.heros.Count)
                    {
				        touBtns.addEventdirectionBtn(str);
				        diBan.resetDiBan(touBtns.currentNum);
			        }
                }
                else if (currentHang == 1)
                {
                    diBan.addEventdirectionBtn(str);
                }
                else if (currentHang == 2)
                {
                    if (diBan.zhenHeros.Count != 0)
                    {
                        KuaiJieBtns.addEventdirectionBtn(str);
                    }
                }
                break;
            case "down":
                currentHang++;
                // Down from row 2 is clamped and returns early without touching any highlight.
                if (currentHang == 3)
                {
                    currentHang = 2;
                    return;
                }
                if (currentHang == 0)
                {
                    diBan.liKaiThis();
                }
                if (currentHang == 1)
                {
                    diBan.xuanZhong();
                    huangKuang.SetActive(false);
                    // An empty candidate row is skipped by recursing down to row 2. That call
                    // selects button 0, so disabling it and moving to button 1 must follow the
                    // call.
                    if (diBan.zhenHeros.Count == 0)
                    {
                        addEventdirectionBtn("down");
                        KuaiJieBtns.btns[0].GetComponent<UnityEngine.UI.Button>().interactable = false;
                        KuaiJieBtns.setCurrentNum(1);
                    }
                }
                else if (currentHang == 2)
                {
                    diBan.liKaiThis();
                    KuaiJieBtns.kuang.SetActive(true);
                    KuaiJieBtns.setCurrentNum(0);
                }
                break;
            case "up":
                currentHang--;
                if (currentHang == -1)
                {
                    currentHang = 0;
                    return;
                }
                if (currentHang == 0)
                {
                    diBan.liKaiThis();
                    huangKuang.SetActive(true);
                }
                if (currentHang == 1)
				{
                    diBan.xuanZhong();
                    KuaiJieBtns.kuang.SetActive(false);
                    // Moving up into an empty candidate row carries on up to the slot row.
                    if (diBan.zhenHeros.Count == 0)
                    {
                        addEventdirectionBtn("up");
                    }
                }
                else if (currentHang == 2)
                {
                    diBan.liKaiThis();
                }
                break;
		}
	}
	public int addEventEnterBtn()
    {

        if (currentHang == 1)
        {
            btnOk.Play();
            if (touBtns.currentNum < GameInfo.heros.Count)
            {
                // If the chosen hero already holds another position, that position takes the
                // slot's current hero, so the two swap; team [7, 9] with slot 0 selected and
                // candidate 9 becomes [9, 7].
                for (int i = 0; i < GameInfo.heros.Count; i++)
                {
                    if (GameInfo.heros[i] == diBan.getHuanId())
                    {
                        GameInfo.heros[i] = GameInfo.heros[touBtns.currentNum];
                        GameInfo.userGameInfo.matrix[i] = GameInfo.heros[touBtns.currentNum] + "";
                        break;
                    }
                }
                GameInfo.heros[touBtns.currentNum] = diBan.getHuanId();
                GameInfo.userGameInfo.matrix[touBtns.currentNum] = diBan.getHuanId() + "";

            }
            else
            {
                // For an empty slot the hero is appended. matrix is rebuilt by joining with commas
                // and splitting, which yields an array one entry longer.
                GameInfo.heros.Add(diBan.getHuanId());
                string str = string.Empty;
                for (int i = 0; i < GameInfo.userGameInfo.matrix.Length; i++)
                {
                    str += GameInfo.userGameInfo.matrix[i] + ",";
                }
                str += diBan.getHuanId();
                GameInfo.userGameInfo.matrix = str.Split(',');
            }
            // Re-sorting must come before the redraws, because both setTouInfo and xuanHouChongPai
            // index into the re-sorted heroPai.
            UserConfigure.userHeroData.setHeroPaiXu();
            setTouInfo();
            diBan.xuanHouChongPai();
            if (diBan.zhenHeros.Count == 0)
            {
                addEventdirectionBtn("up");
            }
        }
        if (currentHang == 2)
        {
            int change = KuaiJieBtns.addEventEnterBtn();
            switch (change)
            {
                case 0: //上阵
                    // One-click deployment, then the same refresh as a manual swap. If no
                    // candidates remain, the arrows are hidden and the cursor moves to the second
                    // button.
                    UserConfigure.userHeroData.YiJianHero();
                    UserConfigure.userHeroData.setHeroPaiXu();
                    setTouInfo();
                    diBan.xuanHouChongPai();
                    GameInfo.tanKuang(GameObject.Find("CreateObj").transform, "出战成功");
                    if (diBan.zhenHeros.Count == 0)
                    {
                        diBan.left.SetActive(false);
                        diBan.right.SetActive(false);
                        KuaiJieBtns.setCurrentNum(1);
                    }
                    break;
                case 1:
                    btnOk.Play();
                    // Returns the same -1 as addEscEnterBtn; every other path returns 0.
                    return -1;
            }
        }
        return 0;
	}
	public int addEscEnterBtn()
    {
        return -1;
    }
    void Update () 
    {
	
	}
}
