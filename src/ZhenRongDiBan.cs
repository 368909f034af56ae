/*
 * Builds the horizontal row of candidate-hero cards shown under one team slot and moves a
 * highlight frame (kuang) over them. resetDiBan rebuilds the row with at most three cards.
 * addEventdirectionBtn moves the cursor, creates further cards when the cursor passes the end, and
 * scrolls the row from zhuanNum on. xuanHouChongPai re-binds the existing cards after the team
 * changes. Cards index into UserConfigure.userHeroData.heroPai: an occupied slot skips its own
 * hero, and an empty slot lists the heroes after the team. getHuanId reads the hero under the
 * cursor.
 */
using UnityEngine;
using System.Collections.Generic;
public class ZhenRongDiBan : MonoBehaviour {
    public Transform heroAllView;
    public List<ZhenRongHero> zhenHeros = new List<ZhenRongHero>();
    public GameObject left;
    public GameObject right;
    public GameObject kuang;
    public GameObject HeroView;
    /// <summary>
    /// Cursor index into zhenHeros, which is also the card's position in the row.
    /// </summary>
    private int currentHero;
    /// <summary>
    /// Team slot the row was built for; a value at or past GameInfo.heros.Count means an empty
    /// slot.
    /// </summary>
    private int currentZhenNum;
    /// <summary>
    /// Cursor index from which the row starts scrolling.
    /// </summary>
    public int zhuanNum = 2;
    public GameObject wuZi;
	// Use this for initialization
	void Start () 
    {
        // The frame stays hidden until the page gives this row focus through xuanZhong.
        liKaiThis();
    }
    public void resetDiBan(int zhenNum)
    {
        left.SetActive(false);
        right.SetActive(true);
        heroAllView.localPosition = Vector3.zero;
        currentZhenNum = zhenNum;
        currentHero = 0;
        // Destroy only takes effect at the end of the frame, so the list is cleared straight after
        // to drop the stale references.
        for (int i = 0; i < zhenHeros.Count; i++)
        {
            Destroy(zhenHeros[i].gameObject);
        }
        zhenHeros.Clear();
        int x = 0;
        //点击的是当前上阵的英雄
        if ( zhenNum < GameInfo.heros.Count)
        {
            // Occupied slot: every other hero is a candidate, so the count is Count - 1, capped at
            // three initial cards. For example, 5 heroes give 3 cards and 3 heroes give 2; a count
            // of 0 gives -1, which the loop treats as no cards.
            if(UserConfigure.userHeroData.heroPai.Count - 1  >= 3)
            {
                x = 3;
            }
            else if(UserConfigure.userHeroData.heroPai.Count  - 1  == 0)
            {
                x = 0;
            }
            else
            {
                x =  UserConfigure.userHeroData.heroPai.Count  - 1;
            }
            for (int i = 0; i < x; i++)
                {
                    GameObject obj = Instantiate(HeroView);
                    obj.transform.parent = heroAllView;
                    // Cards sit 340 units apart from -340, so the first three land at -340, 0 and
                    // 340.
                    obj.transform.localPosition = new Vector3(340 * i - 340, 0, 0);
                    obj.transform.localScale = Vector3.one;
                    zhenHeros.Add(obj.GetComponent<ZhenRongHero>());
                    // Indices at or past the slot shift by one to skip the slot's own hero; for
                    // slot 1, the cards show heroPai 0, 2 and 3.
                    if (i < currentZhenNum)
                    {
                        obj.GetComponent<ZhenRongHero>().setInfo(i, zhenNum);
                    }
                    else
                    {
                        obj.GetComponent<ZhenRongHero>().setInfo(i + 1, zhenNum);
                    }
                }
        }
        else
        {
            // Empty slot: the candidates are the heroes beyond the team, capped at three; 6 heroes
            // with 4 on the team give 2 cards.
            if (UserConfigure.userHeroData.heroPai.Count -  GameInfo.heros.Count >= 3)
            {
                x = 3;
            }
            else if(UserConfigure.userHeroData.heroPai.Count -  GameInfo.heros.Count == 0)
            {
                x = 0;
            }
            else
            {
                x =UserConfigure.userHeroData.heroPai.Count -  GameInfo.heros.Count ;
            }
            for (int i = 0; i < x; i++)
            {
                GameObject obj = Instantiate(HeroView);
                obj.transform.parent = heroAllView;
                obj.transform.localPosition = new Vector3(340 * i - 340, 0, 0);
                obj.transform.localScale = Vector3.one;
                zhenHeros.Add(obj.GetComponent<ZhenRongHero>());
                // The first card shows heroPai[heros.Count], the first hero not on the team.
                obj.GetComponent<ZhenRongHero>().setInfo(GameInfo.heros.Count + i,  zhenNum);
            }
        }
        // With no cards, both arrows and the frame are hidden and wuZi is shown in their place.
        if (zhenHeros.Count == 0)
        {
            left.SetActive(false);
            right.SetActive(false);
            kuang.SetActive(false);
            wuZi.SetActive(true);
        }
        else
        {
            wuZi.SetActive(false);
            // currentHero was reset to 0 above, so the frame lands on the first card.
            kuang.transform.localPosition = zhenHeros[currentHero].transform.localPosition;
        }
    }
    /// <summary>
    /// Refreshes the cards after a swap or auto-fill, indexed as resetDiBan does. Cards whose
    /// index reaches past heroPai are destroyed and then dropped from the list.
    /// </summary>
    public void xuanHouChongPai()
    {

        for (int i = 0; i < zhenHeros.Count; i++)
        {
            if (i < UserConfigure.userHeroData.heroPai.Count)
            {
                // An empty slot lists the heroes after the team, as in resetDiBan.
                if (currentZhenNum >= GameInfo.heros.Count)
                {
                    zhenHeros[i].GetComponent<ZhenRongHero>().setInfo(GameInfo.heros.Count + i, currentZhenNum);
                }
                else if (i < currentZhenNum)
                {
                    zhenHeros[i].GetComponent<ZhenRongHero>().setInfo(i, currentZhenNum);
                }
                else
                {
                    zhenHeros[i].GetComponent<ZhenRongHero>().setInfo(i + 1, currentZhenNum);
                }
            }
            else
            {
                Destroy(zhenHeros[i].gameObject);
                zhenHeros[i] = null;
            }
        }
        // Each Remove(null) call drops a single null, so repeating it Count times clears every
        // slot nulled by the destroy branch.
        for (int i = zhenHeros.Count - 1; i > -1; i--)
        {
            zhenHeros.Remove(null);
        }
        // Three or fewer cards fit without scrolling, so the view and the cursor return to the
        // start.
        if (zhenHeros.Count <= 3 && zhenHeros.Count != 0)
        {
            heroAllView.localPosition = Vector3.zero;
            currentHero = 0;
            kuang.transform.localPosition = zhenHeros[currentHero].transform.localPosition;
        }
        else if (zhenHeros.Count == 0)
        {
            currentHero = 0;
            heroAllView.localPosition = Vector3.zero;
            kuang.SetActive(false);
        }
        else if (currentHero > zhenHeros.Count - 1)
        {
            currentHero = zhenHeros.Count - 1;
            right.SetActive(false);
            moveObj();
        }
    }
	/// <summary>
	/// Called when the page moves focus onto this row; the frame is placed only if a card exists.
	/// </summary>
	public void xuanZhong()
    {
        kuang.SetActive(true);
        if (zhenHeros.Count != 0)
        {
            kuang.transform.localPosition = zhenHeros[currentHero].transform.localPosition;
        }
    }
    public void liKaiThis()
    {
        kuang.SetActive(false);
    }
    /// <summary>
    /// Moves the cursor along the row; the last valid index is heroPai.Count - 2 for an occupied
    /// slot, which skips its own hero, and heroPai.Count - heros.Count - 1 for an empty one, whose
    /// cards are the heroes after the team in heroPai.
    /// </summary>
    public void addEventdirectionBtn( string str)
    {
        switch (str)
        {
            case "right":
                currentHero++;
                if (currentZhenNum < GameInfo.heros.Count)
                {
                    // For an occupied slot, stepping onto heroPai.Count - 1 steps back; with 5
                    // heroes the cursor runs from 0 to 3.
                    if (currentHero == UserConfigure.userHeroData.heroPai.Count - 1)
                    {
                        currentHero = UserConfigure.userHeroData.heroPai.Count - 2;
                    }
                }
                else
                {
                    if (currentHero == UserConfigure.userHeroData.heroPai.Count - GameInfo.heros.Count)
                    {
                        currentHero = UserConfigure.userHeroData.heroPai.Count - GameInfo.heros.Count - 1;
                    }
                }
                // Both arrows are re-shown, and then the right one is hidden again when the cursor
                // sits on the last valid index.
                left.SetActive(true);
                right.SetActive(true);
                if (currentZhenNum < GameInfo.heros.Count)
                {
                if (currentHero == UserConfigure.userHeroData.heroPai.Count - 2)
                {
                        right.SetActive(false);
                    }
                }
                else
                {
                    if (currentHero == UserConfigure.userHeroData.heroPai.Count - GameInfo.heros.Count - 1)
                    {
                        right.SetActive(false);
                    }
                }
                // Cards beyond the first three are made lazily when the cursor reaches one past
                // the list's end, using the same spacing and index rules as resetDiBan.
                if (currentHero == zhenHeros.Count)
                {
                    GameObject obj = Instantiate(HeroView);
                    obj.transform.parent = heroAllView;
                    obj.transform.localPosition = new Vector3(340 * currentHero - 340, 0, 0);
                    obj.transform.localScale = Vector3.one;
                    zhenHeros.Add(obj.GetComponent<ZhenRongHero>());
                    if (currentZhenNum < GameInfo.heros.Count)
                    {
                        if (currentHero < currentZhenNum)
                        {
                            obj.GetComponent<ZhenRongHero>().setInfo(currentHero, currentZhenNum);
                        }
                        else
                        {
                            obj.GetComponent<ZhenRongHero>().setInfo(1 + currentHero, currentZhenNum);
                        }
                    }
                    else
                    {
                        obj.GetComponent<ZhenRongHero>().setInfo(GameInfo.heros.Count + currentHero, currentZhenNum);
                    }
                }
                break;
            case "left":
                currentHero--;
                // At the first card the cursor stays at 0 and returns early, leaving the arrows
                // and the frame unchanged.
                if (currentHero == -1)
                {
                    currentHero = 0;
                    return;
                }
                right.SetActive(true);
                left.SetActive(true);
                if (currentHero == 0)
                {
                    left.SetActive(false);
                }
                break;
        }
        // From zhuanNum on, the row shifts so that the current card stays in the rightmost
        // position. With zhuanNum 2, cursor 3 (card at x 680) moves the view to -340, so the card
        // shows at 340, the same as cursor 2.
        if (currentHero >= zhuanNum)
        {
            moveObj();
        }
        kuang.transform.localPosition = zhenHeros[currentHero].transform.localPosition;
    }
    public int getHuanId()
    {
        // Valid only while zhenHeros has a card at currentHero.
        return zhenHeros[currentHero].info.hero.id;
    }
    void moveObj()
    {
        // Animates heroAllView to the offset (currentHero - zhuanNum) * -340.
        iTween.moveTo(heroAllView.gameObject, 0.2f, 0f, new Vector3((currentHero - zhuanNum) * -340, 0, 0));
    }
	void Update () 
    {
	}
}
