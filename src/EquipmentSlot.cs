/*
 * One grid cell bound by index to an item in ZBPai. setInfo stores that UserZBInfo in info and
 * passes its id to tong. The kuang object shows the cursor, and SelectedMark shows the one-click
 * selection, which DangPuZBL reads back when selling.
 */
using UnityEngine;

public class EquipmentSlot : MonoBehaviour {

    public GameObject kuang;
    public ZhuangBeiTong tong;
    public GameObject SelectedMark;
    public UserZBInfo info;

	void Start () {
	
	}

    public void setInfo(int num)
    {
        info= UserConfigure.userZBData.ZBPai[num];
        tong.setInfo(info.id);
    }

    public void viewKuang()
    {
        kuang.SetActive(true);
    }
    public void movedKuang()
    {
        kuang.SetActive(false);
    }

    public void setXuanView()
    {
        SelectedMark.SetActive(true);
    }

    public void setXuanRemove()
    {
        SelectedMark.SetActive(false);
    }

	void Update () {
	
	}
}
