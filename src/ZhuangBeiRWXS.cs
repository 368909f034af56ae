/*
 * Fills one TouXiang slot per entry of the hero's zb ids. An id other than "0" loads that
 * equipment's icon and "0" loads the empty icon, so touXiang needs at least zb.Length slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhuangBeiRWXS : MonoBehaviour {
	public TouXiang[] touXiang;
	// Use this for initialization
	void Start () {
	
	}
	public void setInfo (UserHeroInfo user){
		for(int i=0;i<user.zb.Length;i++){
			if(user.zb[i] != "0"){
				UserZBInfo uz = UserConfigure.userZBData.getUserZBInfoForID(int.Parse(user.zb[i]));
				touXiang[i].loadIconInfo(uz);
			}else{
				touXiang[i].loadIconInfo();
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
