/*
 * A slot can be filled from a hero, enemy, item or equipment record, or shown as an empty slot.
 * Every filled case goes through setPic, which shows the frame and picture again and resets the
 * tint. Heroes and enemies also show the HP bar, and die and huo only change the picture's tint
 * and the bar.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Portrait or icon slot: background, quality frame and picture, drawn the way
/// HeroKuangForOverGame draws a slot. hp is the fighter's HP fraction, 0 meaning dead.
/// </summary>
public class TouXiang : MonoBehaviour {
	public Image diTu;
	public Image pinZhi;
	public Image tu;
	public Slider hp;

	//空位
	public void loadIconInfo(){
		LoadPic.loadPic(diTu, PathAllStatic.touXiang + "di");
		pinZhi.gameObject.SetActive(false);
		tu.gameObject.SetActive(false);
		hp.gameObject.SetActive(false);
	}
	//英雄
	public void loadIconInfo(UserHeroInfo info){
		setPic(PathAllStatic.touXiang + "di", PathAllStatic.touXiang + info.hero.pinZhi + "k", PathAllStatic.hero + info.hero.touXiang);
		// If both HP values are ints, the 1.0f stops the division from truncating: 30 of 120 gives
		// 0.25 rather than 0.
		setHp(info.getHpNow() * 1.0f / info.getHPAll());
	}
	//敌人
	public void loadIconInfo(DiRenInfo info){
		setPic(PathAllStatic.touXiang + "di", PathAllStatic.touXiang + info.pinZhi + "k", PathAllStatic.hero + info.touXiang);
		setHp(1);
	}
	//道具
	public void loadIconInfo(ItemInfo info){
		setPic(PathAllStatic.zhuangBeiKuang + info.pinZhi, PathAllStatic.pinZhiKuang2 + info.pinZhi, PathAllStatic.itemPic + info.tieTu);
		hp.gameObject.SetActive(false);
	}
	//装备
	public void loadIconInfo(ZhuangBeiInfo info){
		setPic(PathAllStatic.zhuangBeiKuang + info.pinZhi, PathAllStatic.pinZhiKuang2 + info.pinZhi, PathAllStatic.zbPic + info.tieTu);
		hp.gameObject.SetActive(false);
	}
	//玩家装备
	public void loadIconInfo(UserZBInfo info){
		loadIconInfo(info.ZBId);
	}
	//阵亡
	public void die(){
		hp.value = 0;
		// die sets the bar to 0 and dims the picture. huo brings back only the colour, not the
		// bar.
		tu.color = new Color(0.3f, 0.3f, 0.3f);
	}
	//上场
	public void huo(){
		tu.color = Color.white;
	}

	void setPic(string di, string kuang, string pic){
		pinZhi.gameObject.SetActive(true);
		tu.gameObject.SetActive(true);
		// The tint is reset here so that a slot reused after die shows its new picture undimmed.
		tu.color = Color.white;
		LoadPic.loadPic(diTu, di);
		LoadPic.loadPic(pinZhi, kuang);
		LoadPic.loadPic(tu, pic);
	}

	void setHp(float value){
		hp.gameObject.SetActive(true);
		hp.value = value;
	}
}
