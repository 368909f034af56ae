/*
 * Loads a slot's picture and label from UI/zbPage paths built from the slot number; for example, 2
 * gives "2t" and "2z".
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhuangBeiZBBW : MonoBehaviour {
	public Image imgTu;
	public Image imgZi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setInfo (int bw) {

		LoadPic.loadPic(imgTu,"UI/zbPage/"+bw+"t");
		LoadPic.loadPic(imgZi,"UI/zbPage/"+bw+"z");
	}

}
