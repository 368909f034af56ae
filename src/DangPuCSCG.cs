/*
 * Shows the gold from a one-click sale, adds that amount to the player through GameInfo.setGlod,
 * and plays the sell sound.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 出售成功显示
/// </summary>
public class DangPuCSCG : MonoBehaviour {

    public Text glod;
    public AudioSource SellSound;

	void Start () {
	
	}

    public void setGlodNum(int num)
    {
        glod.text = "获得" + num + "金币";
        GameInfo.setGlod(num);
        SellSound.Play();
    }





	void Update () {
	
	}
}
