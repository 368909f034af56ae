/*
 * Lets the player choose which quality levels a one-click sale includes, storing the choice in
 * GameInfo.yiJianMai. Each entry there is 0 for off, or its own index plus one for on, and duis
 * shows one marker per index. Focus is either on guang or on the kuang cursor over Buttons, with
 * currentXuan indexing Buttons, duis and yiJianMai alike. Enter on kuang toggles the current
 * index. Enter on guang hides this panel and calls DangPuPage.yiJianShowChangeOk so the page can
 * mark matching items.
 */
using UnityEngine;

/// <summary>
/// 出售品质
/// </summary>
public class ChuShouXuanZe : MonoBehaviour {

    public GameObject[] Buttons;
    public GameObject[] duis;
    public GameObject kuang;
    public GameObject guang;
    /// <summary>
    /// Starts at 3, and "down" also resets it to 3, so the cursor enters the lower part of Buttons
    /// at that index.
    /// </summary>
    int currentXuan = 3;
    public DangPuPage page;

	void Start () {
	
	}

    public void setInfo()
    {
        for (int i = 0; i < duis.Length; i++)
        {
            duis[i].SetActive(false);
        }

        for (int i = 0; i < GameInfo.yiJianMai.Length; i++)
        {
            if (GameInfo.yiJianMai[i]==0)
            {
                continue;
            }
            // A stored value v lights duis[v - 1]; for example a stored 2 lights duis[1]. Zero
            // entries are skipped as unselected.
            duis[GameInfo.yiJianMai[i]-1].SetActive(true);
        }

        // The cursor is parked on the current index but hidden, because every opening puts focus
        // on guang.
        kuang.transform.localPosition = Buttons[currentXuan].transform.localPosition;
        kuang.SetActive(false);
        guang.SetActive(true);
    }

    public void addEventEnterBtn()
    {
        if (guang.activeSelf)
        {
            gameObject.SetActive(false);
            page.yiJianShowChangeOk();
        }
        else if (kuang.activeSelf)
        {
            // The marker's active state is the source of truth for the toggle, and yiJianMai is
            // rewritten to match it.
            if (duis[currentXuan].activeSelf)
            {
                duis[currentXuan].SetActive(false);
                GameInfo.yiJianMai[currentXuan] = 0;
            }
            else
            {
                duis[currentXuan].SetActive(true);
                // For example, index 2 stores 3, which setInfo maps back to duis[2] through v - 1.
                GameInfo.yiJianMai[currentXuan] = currentXuan + 1;
            }
        }
    }

    public void addEventdirectionBtn(string str)
    {
        switch (str)
        {
            case "up":
                // The first "up" from guang only moves focus onto kuang at its current index; it
                // does not move the cursor.
                if (guang.activeSelf)
                {
                    guang.SetActive(false);
                    kuang.SetActive(true);
                }
                else
                {
                    // Up moves back by 2 only from indices above 2, so 3 goes to 1 and 4 goes to
                    // 2; indices 0 to 2 stay where they are.
                    if (currentXuan > 2)
                    {
                        currentXuan -= 2;
                    }
                    kuang.transform.localPosition = Buttons[currentXuan].transform.localPosition;
                }
                break;
            case "down":
                // Below index 3, "down" jumps to 3. From 3 or higher it hands focus back to guang.
                if (currentXuan < 3)
                {
                    currentXuan = 3;
                    kuang.transform.localPosition = Buttons[currentXuan].transform.localPosition;
                }
                else
                {
                    guang.SetActive(true);
                    kuang.SetActive(false);
                }
                break;
            case "left":
                // Left and right act only while kuang is shown, and they clamp to 0 and
                // Buttons.Length - 1 instead of wrapping.
                if (kuang.activeSelf)
                {
                    currentXuan--;
                    if (currentXuan<0)
                    {
                        currentXuan = 0;
                    }
                    kuang.transform.localPosition = Buttons[currentXuan].transform.localPosition;
                }
                break;

            case "right":
                if (kuang.activeSelf)
                {
                    currentXuan++;
                    if (currentXuan == Buttons.Length)
                    {
                        currentXuan = Buttons.Length - 1;
                    }
                    kuang.transform.localPosition = Buttons[currentXuan].transform.localPosition;
                }
                break;
        }
    }






    void Update () {
	
	}
}
