/*
 * Confirmation panel for leaving camp for map frontId. Enabling it resets btns to choice 0.
 * Choosing 0 clears the current map's attackPos, switches currentMap to frontId, and places the
 * player at that map's scene.nest. It then clears GameInfo.isAttack, sets the next scene to
 * "MapScene" and fires the main camera's "nextScene" trigger. Choosing 1 hides the panel.
 */
using UnityEngine;

/// <summary>
/// 营地所去地点
/// </summary>
public class FrontPage : MonoBehaviour {

    public BtnChangeTool btns;
    public int frontId;

	void Start () {
	
	}

    void OnEnable()
    {
        Debug.Log("onEable");
        btns.setCurrentNum(0);
    }

    public void addEventdirectionBtn(string str)
    {
        btns.addEventdirectionBtn(str);
    }

    public void addEventEnterBtn()
    {

        if (btns.addEventEnterBtn() == 0)
        {
            UserMapInfo mapinfo = UserConfigure.userMapData.getUserMapInfoForId(GameInfo.userGameInfo.currentMap);
            // This must run before currentMap is reassigned, because the lookup uses currentMap to
            // find the map being left.
            mapinfo.attackPos.Clear();

            GameInfo.userGameInfo.currentMap = frontId;
            UserConfigure.userMapData.getUserMapInfoForId(GameInfo.userGameInfo.currentMap).currentPos = UserConfigure.userMapData.getUserMapInfoForId(GameInfo.userGameInfo.currentMap).scene.nest;
            GameInfo.isAttack = false;
            GameInfo.nextScene = "MapScene";
            Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
        }
        else if (btns.addEventEnterBtn()==1)
        {
            gameObject.SetActive(false);
        }


    }



	void Update () {
	
	}
}
