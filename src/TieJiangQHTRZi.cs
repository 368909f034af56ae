/*
 * Keeps a callback; viewOver hides this object and then runs the callback if one was set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TieJiangQHTRZi : MonoBehaviour {
    public System.Action retAct;
    void Start () {
	
	}
    public void setInfo(System.Action ret)
    {
        retAct = ret;
    }
    public void viewOver()
    {
        this.gameObject.SetActive(false);
        if(retAct!=null)
            retAct();
    }
    void Update () {
	
	}
}
