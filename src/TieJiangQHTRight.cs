/*
 * Right half of the upgrade panel: loads the item's picture, turns on the glow and text effect,
 * and refreshes the player's gold text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TieJiangQHTRight : MonoBehaviour {
    public Image img;
    public Text glod;
    public GameObject guang;
    public GameObject zi;
	void Start () {
	
	}
    public void viewEffect()
    {
        guang.SetActive(true);
        zi.SetActive(true);
    }
    public void setInfo( UserZBInfo _info)
    {
        LoadPic.loadPic(img, PathAllStatic.zbPic+ _info.ZBId.tieTu);
    }
    void Update () {
        glod.text = "拥有："+ GameInfo.userGameInfo.glod + "金币";
	}
}
