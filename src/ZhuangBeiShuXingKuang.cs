/*
 * Shows an equipment item's name and stat lines, marking each one up or down against the item the
 * current hero wears in the same slot. setInfo finds the hero by page.currentHero and the worn
 * item through zb[buWei - 1], places the panel by column, and clears every line. It then writes
 * each non-zero stat into the next free line.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhuangBeiShuXingKuang : MonoBehaviour {
	public Text Name;
	public Text[] shuXing;
	public GameObject[] xias;
	public GameObject[] shangs;
	public ZhuangBeiPage page;
	// Use this for initialization
	void Start () {
	
	}
	public void setInfo(int weiZhi,UserZBInfo uzbi){
		UserHeroInfo uhi = UserConfigure.userHeroData.heroPai [page.currentHero];
		UserZBInfo cuzbi = UserConfigure.userZBData.getUserZBInfoForID (int.Parse(uhi.zb [uzbi.ZBId.buWei - 1]));
		// Columns 3 and 4 use a different offset: weiZhi 1 gives x = 90 and weiZhi 4 gives x = 60.
		if (weiZhi > 2) {
			transform.localPosition = new Vector3 ((weiZhi - 3)*140-80,-54,0);
		} else {
			transform.localPosition = new Vector3 (weiZhi*140-50,-54,0);
		}

		for(int i=0;i<shuXing.Length;i++){
			shuXing[i].text = string.Empty;
			xias[i].SetActive(false);
			shangs[i].SetActive(false);
		}
		if(UserConfigure.userZBData.ZB.Count == 0) {
			Name.text = string.Empty;
			return;}
		Name.text = GameInfo.ziColor(uzbi.ZBId.name+"  LV."+uzbi.dengJi,uzbi.ZBId.pinZhi);
		int nowZhi = 0;
		int bestZhi = 0;
		if(uzbi.ZBId.hp != 0){
			for(int i=0;i<shuXing.Length;i++){
				// Each stat takes the first empty line, so lines fill in the order life, defence,
				// attack, zhiZhen, hongZengJia with no gaps.
				if(shuXing[i].text == string.Empty){
					// The levelled value is the base plus growth for each level above 1. For
					// example, hp 100 with growth 20 at level 3 gives 140.
					nowZhi = uzbi.ZBId.hp + (uzbi.dengJi - 1)*uzbi.ZBId.chengZhangXueLiang;
					if(cuzbi != null){
						bestZhi = cuzbi.ZBId.hp + (cuzbi.dengJi - 1)*cuzbi.ZBId.chengZhangXueLiang;
					}
					shuXing[i].text = "生命 +"+ nowZhi;
					if(nowZhi > bestZhi){
						shangs[i].SetActive(true);
					}
					if(nowZhi < bestZhi){
						xias[i].SetActive(true);
					}
					break;
				}
			}
		}
		if(uzbi.ZBId.fangYu != 0){
			for(int i=0;i<shuXing.Length;i++){
				if(shuXing[i].text == string.Empty){
					nowZhi = uzbi.ZBId.fangYu + (uzbi.dengJi - 1)*uzbi.ZBId.chengZhangFangYu;
					if(cuzbi != null){
						bestZhi = cuzbi.ZBId.fangYu + (cuzbi.dengJi - 1)*cuzbi.ZBId.chengZhangFangYu;
					}
					shuXing[i].text = "防御 +"+ nowZhi;
					if(nowZhi > bestZhi){
						shangs[i].SetActive(true);
					}
					if(nowZhi < bestZhi){
						xias[i].SetActive(true);
					}
					break;
				}
			}
		}
		if(uzbi.ZBId.gongJi != 0){
			for(int i=0;i<shuXing.Length;i++){
				if(shuXing[i].text == string.Empty){
					nowZhi = uzbi.ZBId.gongJi + (uzbi.dengJi - 1)*uzbi.ZBId.chengZhangGongJi;
					if(cuzbi != null){
						bestZhi = cuzbi.ZBId.gongJi + (cuzbi.dengJi - 1)*cuzbi.ZBId.chengZhangGongJi;
					}
					shuXing[i].text = "攻击 +"+ nowZhi;
					if(nowZhi > bestZhi){
						shangs[i].SetActive(true);
					}
					if(nowZhi < bestZhi){
						xias[i].SetActive(true);
					}
					break;
				}
			}
		}
		if(uzbi.ZBId.zhiZhen != 0){
			for(int i=0;i<shuXing.Length;i++){
				if(shuXing[i].text == string.Empty){
					// These last two stats do not grow with level; the raw values are compared.
					nowZhi = uzbi.ZBId.zhiZhen;
					if(cuzbi != null){
						bestZhi = cuzbi.ZBId.zhiZhen;
					}
					shuXing[i].text = "指针减速 +"+ nowZhi;
					if(nowZhi > bestZhi){
						shangs[i].SetActive(true);
					}
					if(nowZhi < bestZhi){
						xias[i].SetActive(true);
					}
					break;
				}
			}
		}
		if(uzbi.ZBId.hongZengJia != 0){
			for(int i=0;i<shuXing.Length;i++){
				if(shuXing[i].text == string.Empty){
					nowZhi = uzbi.ZBId.hongZengJia;
					if(cuzbi != null){
						bestZhi = cuzbi.ZBId.hongZengJia;
					}
					shuXing[i].text = "技能区间 +"+ nowZhi;
					if(nowZhi > bestZhi){
						shangs[i].SetActive(true);
					}
					if(nowZhi < bestZhi){
						xias[i].SetActive(true);
					}
					break;
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
