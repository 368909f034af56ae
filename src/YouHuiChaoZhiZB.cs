using UnityEngine;

public class YouHuiChaoZhiZB : MonoBehaviour {
//***优惠-超值礼包--礼包***
	public TouXiang[] zbPics;
	// Use this for initialization
	void Start () {
	
	}

	//设置礼包
	public void setInfo(GiftInfo info){
		switch(info.gifttype){
		case 1://英雄
			break;
		case 2://单装备
			ZhuangBeiInfo zb = GameConfigure.zhuangBeiData.getZBInfoForID(int.Parse(info.giftitem[0]));
			zbPics[0].loadIconInfo(zb);
			break;
		case 3://英三装
			for(int i=1;i<info.giftitem.Length;i++){
				zb = GameConfigure.zhuangBeiData.getZBInfoForID(int.Parse(info.giftitem[i]));
				zbPics[i-1].loadIconInfo(zb);
			}
			break;
		case 4://三装
			for(int i=0;i<info.giftitem.Length;i++){
				zb = GameConfigure.zhuangBeiData.getZBInfoForID(int.Parse(info.giftitem[i]));
				zbPics[i].loadIconInfo(zb);
			}
			break;
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
