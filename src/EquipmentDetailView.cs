/*
 * Fills the equipment detail panel from one UserZBInfo. It shows the name and level coloured by
 * pinZhi, the tip text, and one line per non-zero stat. The stat lines go into the shuXing slots
 * in a fixed order: hp, fangYu, gongJi, zhiZhen, hongZengJia.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipmentDetailView : MonoBehaviour {
//*****装备详情*****
	public Text Name;
	public Text jianJie;
	public Text[] shuXing;
	// Use this for initialization
	void Start () {
	
	}
	
	//设置信息
	public void setInfo(UserZBInfo _info){
		// Each slot is cleared first because every stat loop below takes the first slot whose text
		// is empty, so the stats pack into consecutive slots with no gaps.
		for(int a=0;a<shuXing.Length;a++){
			shuXing[a].text=string.Empty;
		}
		// If the player owns no equipment, the name and tip are blanked and _info is never read.
		if(UserConfigure.userZBData.ZB.Count==0){
			Name.text=string.Empty;
			jianJie.text=string.Empty;
			return;
		}
		UserZBInfo info = _info;
		Name.text=GameInfo.ziColor(info.ZBId.name+"  LV."+info.dengJi,info.ZBId.pinZhi);
		jianJie.text=info.ZBId.tips;
		//在n+1的位置
		if(info.ZBId.hp!=0){
			for(int i=0;i<shuXing.Length;i++){
				if(shuXing[i].text==string.Empty){
					// The value grows linearly from level 1: base hp plus (dengJi-1) times
					// chengZhangXueLiang. For example, hp 100, growth 10 and level 3 give "+120".
					// If every slot is already full, the stat is dropped.
					shuXing[i].text="生命 +"+(info.ZBId.hp+(info.dengJi-1)*info.ZBId.chengZhangXueLiang);
					break;
				}
			}
		}
		if(info.ZBId.fangYu!=0){
			for(int i=0;i<shuXing.Length;i++){
				if(shuXing[i].text==string.Empty){
					shuXing[i].text="防御 +"+(info.ZBId.fangYu+(info.dengJi-1)*info.ZBId.chengZhangFangYu);
					break;
				}
			}
		}
		if(info.ZBId.gongJi!=0){
			for(int i=0;i<shuXing.Length;i++){
				if(shuXing[i].text==string.Empty){
					shuXing[i].text="攻击 +"+(info.ZBId.gongJi+(info.dengJi-1)*info.ZBId.chengZhangGongJi);
					break;
				}
			}
		}
		if(info.ZBId.zhiZhen!=0){
			for(int i=0;i<shuXing.Length;i++){
				if(shuXing[i].text==string.Empty){
					// zhiZhen and hongZengJia are shown as flat values with no level growth.
					shuXing[i].text="指针减速 +"+(info.ZBId.zhiZhen);
					break;
				}
			}
		}
		if(info.ZBId.hongZengJia!=0){
			for(int i=0;i<shuXing.Length;i++){
				if(shuXing[i].text==string.Empty){
					shuXing[i].text="技能区间 +"+(info.ZBId.hongZengJia);
					break;
				}
			}
		}

	}
	// Update is called once per frame
	void Update () {
	
	}
}
