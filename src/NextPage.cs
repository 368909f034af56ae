/*
 * Stage-end prompt: Enter on button 0 clears the current map's attack positions, switches to the
 * map nextId at its scene start and triggers the camera's scene change. Button 1 just closes the
 * page.
 */
using UnityEngine;

public class NextPage : MonoBehaviour {
    public BtnChangeTool btns;
    public int nextId;
	void Start () {
	
	}
    void OnEnable()
    {
        Debug.Log("onEable");
        // Each time the page opens, the highlight goes back to the first button.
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
            UserMapInfo info = UserConfigure.userMapData.getUserMapInfoForId(GameInfo.userGameInfo.currentMap);
            info.attackPos.Clear();
            GameInfo.userGameInfo.currentMap = nextId;
            UserConfigure.userMapData.getUserMapInfoForId(GameInfo.userGameInfo.currentMap).currentPos = UserConfigure.userMapData.getUserMapInfoForId(GameInfo.userGameInfo.currentMap).scene.start;
            GameInfo.isAttack=false;
            GameInfo.nextScene = "MapScene";
            Camera.main.GetComponent<Animator>().SetTrigger("nextScene");
        }
        else if (btns.addEventEnterBtn() == 1)
        {
            this.gameObject.SetActive(false);
        }
        
    }
    void Update () {
	    
	}
}
