/*
 * Shows one hero portrait: it loads the icon into tou and colours the name by pinZhi, while the
 * owning list toggles isZhen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhuangBeiTouXiang : MonoBehaviour {
	public Text NameText;
	public GameObject isZhen;
	public TouXiang tou;
	// Use this for initialization
	void Start () {
	
	}
	public void setInfo (UserHeroInfo hero)
	{
		tou.loadIconInfo (hero);
		NameText.text = GameInfo.ziColor(hero.hero.name,hero.hero.pinZhi);
	}
	// Update is called once per frame
	void Update () {}
}
