/*
 * Manages the scrolling list of HuiFuHero rows for the heroes in
 * UserConfigure.userHeroData.heroPai and tracks which row is selected. Start sorts that list and
 * builds the first rows. At most five rows are made up front, and further rows are made one at a
 * time as the selection moves down past the last built row. The up and down arrow markers are
 * shown only when the selection can move that way, and once the selection index reaches zhuanNum
 * the parent is tweened to keep it in view.
 */
using System.Collections.Generic;
using UnityEngine;

public class HuiFuHeros : MonoBehaviour {
    private List<HuiFuHero> heros = new List<HuiFuHero>();
    public Transform herosParent;
    public GameObject up;
    public GameObject down;
    public GameObject hero;
    /// <summary>
    /// Index into both heros and heroPai; rows are built in heroPai order, so the two line up.
    /// </summary>
    private int currentHero;
    /// <summary>
    /// Selection index at which the list starts scrolling; each row is 80 units tall.
    /// </summary>
    private int zhuanNum = 4;
	// Use this for initialization
	void Start () {
        UserConfigure.userHeroData.setHeroPaiXu();
        resetHeros();
	}

    /// <summary>
    /// Destroys the existing rows, resets the scroll and selection to the top, then builds
    /// min(heroPai.Count, 5) rows. It expects heroPai to hold at least one hero, since row 0 is
    /// selected at the end.
    /// </summary>
    public void resetHeros()
    {
        up.SetActive(false);
        down.SetActive(true);
        herosParent.localPosition = Vector3.zero;
        currentHero = 0;
        for (int i = 0; i < heros.Count;i++ )
        {
            Destroy(heros[i].gameObject);
        }
        heros.Clear();
        int len = 0;
        if (UserConfigure.userHeroData.heroPai.Count <= 5)
        {
            len = UserConfigure.userHeroData.heroPai.Count;
        }
        else {
            len = 5;
        }
        for (int i = 0; i < len; i++)
        {
            GameObject heroI = Instantiate(hero);
            heroI.transform.parent = herosParent;
            // Row i sits at y = 160 - 80i, so the five rows land at 160, 80, 0, -80 and -160.
            heroI.transform.localPosition = new Vector3(0, 160 - i * 80, 0);
            heroI.transform.localScale = Vector3.one;
            heros.Add(heroI.GetComponent<HuiFuHero>());
            heroI.GetComponent<HuiFuHero>().setInfo(i);
        }
        heros[currentHero].xuanZhong();
    }

    /// <summary>
    /// Handles up and down. Moving past either end restores the index and returns without touching
    /// the markers or the scroll.
    /// </summary>
    public void addEventdirectionBtn(string str)
    {
        switch (str)
        {
            case "up":
                currentHero--;
                if (currentHero == -1)
                {
                    currentHero = 0;
                    return;
                }
                down.SetActive(true);
                up.SetActive(true);
                if (currentHero == 0)
                {
                    up.SetActive(false);
                }
                // After the decrement, the row just left is at currentHero+1, so its frame is
                // cleared before the new row is framed.
                heros[currentHero+1].liKai();
                xuanZeThis();
                break;
            case "down":
                currentHero++;
                if (currentHero == UserConfigure.userHeroData.heroPai.Count)
                {
                    currentHero = UserConfigure.userHeroData.heroPai.Count - 1;
                    return;
                }
                down.SetActive(true);
                up.SetActive(true);
                if (currentHero == UserConfigure.userHeroData.heroPai.Count - 1)
                {
                    down.SetActive(false);
                }
                // Rows are built lazily. When the selection reaches one past the last built row, a
                // new row is made at its slot, e.g. index 5 at y = -240.
                if (currentHero == heros.Count)
                {
                    GameObject heroI = Instantiate(hero);
                    heroI.transform.parent = herosParent;
                    heroI.transform.localPosition = new Vector3(0, 160 - currentHero * 80, 0);
                    heroI.transform.localScale = Vector3.one;
                    heros.Add(heroI.GetComponent<HuiFuHero>());
                    heroI.GetComponent<HuiFuHero>().setInfo(currentHero);
                }
                heros[currentHero - 1].liKai();
                xuanZeThis();
                break;
        }

        // This runs after either direction. At index 5 with zhuanNum 4, the parent's target y is
        // 80, which lifts the list by one row.
        if (currentHero >= zhuanNum)
        {
            moveObj();
        }
    }
    public void liKaiThis()
    {
        heros[currentHero].liKai();
    }

    public void xuanZeThis()
    {
        heros[currentHero].xuanZhong();
    }

    /// <summary>
    /// Sets hp to max HP, then reloads the row from heroPai at the same index so the bar, text and
    /// revive marker update.
    /// </summary>
    public void fuHuo() {
        heros[currentHero].info.hp = heros[currentHero].info.getHPAll();
        heros[currentHero].setInfo(currentHero);
    }

    public int getCurrentHeroHp()
    {
        return heros[currentHero].info.hp;
    }

    public void addEventEnterBtn(int yaoPing) {
        heros[currentHero].useYaoPin(yaoPing);
    }
    /// <summary>
    /// Tweens herosParent to a y of (currentHero - zhuanNum) * 80 with the 0.2 and 0 timing
    /// arguments.
    /// </summary>
    void moveObj()
    {
        iTween.moveTo(herosParent.gameObject, 0.2f, 0f, new Vector3(0,(currentHero-zhuanNum)*80,0));
    }

	// Update is called once per frame
	void Update () {
	
	}
}
