/*
 * Draws one equipment icon by id. It looks up the owned UserZBInfo, loads the portrait of the hero
 * stored in jueSe when jueSe is non-zero, and loads the icon through TouXiang.
 */
using UnityEngine;
using UnityEngine.UI;
public class ZhuangBeiTong : MonoBehaviour {
//***装备栏中的小图标***
	public Text qiangHua;
	public Image touPic;
	public TouXiang tou;
	// Use this for initialization
	void Start () {
	
	}
	//设置小装备的样式
	public void setInfo(int id){
		UserZBInfo zb = UserConfigure.userZBData.getUserZBInfoForID(id);
		touPic.gameObject.SetActive(false);
		if(zb.jueSe!=0){
			touPic.gameObject.SetActive(true);
			HeroInfo hero = GameConfigure.heroData.getHeroInfoForID(zb.jueSe);
			LoadPic.loadPic(touPic,PathAllStatic.hero+hero.touXiang);
		}
		tou.loadIconInfo(zb);
	}
}
