/*
 * Models each owned hero and derives its stats from the hero's base values, its level and its worn
 * equipment. Stats follow one rule: base + (level-1) * growth for the hero, plus the same for each
 * equipped item, found by id through UserConfigure.userZBData. UserHeroData keeps owned heroes by
 * hero id, fills the formation in GameInfo with up to five living heroes ranked by quality then
 * level, and builds a display order that puts formation heroes first.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class UserHeroInfo{

	public HeroInfo hero;

	public int dengJi;

	public int exp;

	public int hp;

	/// <summary>
	/// Equipment instance ids split from a comma list; "0" marks an empty slot and is skipped in
	/// every stat sum.
	/// </summary>
	public string[] zb;

	public void resetInfo(JsonData data){
		hero=GameConfigure.heroData.getHeroInfoForID(int.Parse(data["hero"].ToString()));
		dengJi=int.Parse(data["dengJi"].ToString());
		exp=int.Parse(data["exp"].ToString());
		hp=int.Parse(data["hp"].ToString());
		zb=data["zb"].ToString().Split(',');
		// -100 means full health; zb is already set here because getHPAll reads it, and the
		// equipment data must be loaded first.
		if(hp==-100){
			hp=getHPAll();
		}
	}


	/// <summary>
	/// Clamps the stored hp to the current maximum and keeps the clamped value.
	/// </summary>
	public int getHpNow(){
		if(hp>getHPAll()){
			hp=getHPAll();
		}
		return hp;
	}


	/// <summary>
	/// Example: hero hp 100, growth 10, level 3 gives 120; one item with hp 20, growth 5, level 2
	/// adds 25, for 145 in total.
	/// </summary>
	public int getHPAll(){
		int allHp=hero.hp+(dengJi-1)*hero.chengZhangXueLiang;
		for(int i=0;i<zb.Length;i++){
			if(zb[i]!="0"){
				UserZBInfo temp=UserConfigure.userZBData.getUserZBInfoForID(int.Parse(zb[i]));
				allHp+=temp.ZBId.hp+(temp.dengJi-1)*temp.ZBId.chengZhangXueLiang;
			}
		}
		return allHp;
	}

	/// <summary>
	/// Same item sum as getHPAll, without the hero's own part.
	/// </summary>
	public int getZBHp(){
		int allHp=0;
		for(int i=0;i<zb.Length;i++){
			if(zb[i]!="0"){
				UserZBInfo temp=UserConfigure.userZBData.getUserZBInfoForID(int.Parse(zb[i]));
				allHp+=temp.ZBId.hp+(temp.dengJi-1)*temp.ZBId.chengZhangXueLiang;
			}
		}
		return allHp;
	}


	public int getFangYuAll(){
		int allFangYu=hero.fangYu+(dengJi-1)*hero.chengZhangFangYu;
		for(int i=0;i<zb.Length;i++){
			if(zb[i]!="0"){
				UserZBInfo temp=UserConfigure.userZBData.getUserZBInfoForID(int.Parse(zb[i]));
				allFangYu+=temp.ZBId.fangYu+(temp.dengJi-1)*temp.ZBId.chengZhangFangYu;
			}
		}
		return allFangYu;
	}

	public int getZBFangYu(){
		int allFangYu=0;
		for(int i=0;i<zb.Length;i++){
			if(zb[i]!="0"){
				UserZBInfo temp=UserConfigure.userZBData.getUserZBInfoForID(int.Parse(zb[i]));
				allFangYu+=temp.ZBId.fangYu+(temp.dengJi-1)*temp.ZBId.chengZhangFangYu;
			}
		}
		return allFangYu;
	}
	

	public int getGongJiAll(){
		int allGongJi=hero.gongJi+(dengJi-1)*hero.chengZhangGongJi;
		for(int i=0;i<zb.Length;i++){
			if(zb[i]!="0"){
				UserZBInfo temp=UserConfigure.userZBData.getUserZBInfoForID(int.Parse(zb[i]));
				allGongJi+=temp.ZBId.gongJi+(temp.dengJi-1)*temp.ZBId.chengZhangGongJi;
			}
		}
		return allGongJi;
	}

	public int getZBGongJi(){
		int allGongJi=0;
		for(int i=0;i<zb.Length;i++){
			if(zb[i]!="0"){
				UserZBInfo temp=UserConfigure.userZBData.getUserZBInfoForID(int.Parse(zb[i]));
				allGongJi+=temp.ZBId.gongJi+(temp.dengJi-1)*temp.ZBId.chengZhangGongJi;
			}
		}
		return allGongJi;
	}

	
	/// <summary>
	/// Starts from the hero's zhiZhenSuDu and subtracts each item's zhiZhen, floored at 0: 10 - 4 -
	/// 8 gives 0, not -2.
	/// </summary>
	public int getJianSuAll(){
		int allJianSu=hero.zhiZhenSuDu;
		for(int i=0;i<zb.Length;i++){
			if(zb[i]!="0"){
				UserZBInfo temp=UserConfigure.userZBData.getUserZBInfoForID(int.Parse(zb[i]));
				allJianSu-=temp.ZBId.zhiZhen;
			}
		}
		if(allJianSu<0){
			allJianSu=0;
		}
		return allJianSu;
	}

	/// <summary>
	/// The pointer slowdown that the worn gear gives (the sum of its zhiZhen).
	/// </summary>
	public int getZBSuDu(){
		int allJianSu=0;
		for(int i=0;i<zb.Length;i++){
			if(zb[i]!="0"){
				UserZBInfo temp=UserConfigure.userZBData.getUserZBInfoForID(int.Parse(zb[i]));
				allJianSu+=temp.ZBId.zhiZhen;
			}
		}
		if(allJianSu<0){
			allJianSu=0;
		}
		return allJianSu;
	}

	
	/// <summary>
	/// Only equipment counts; the hero adds nothing.
	/// </summary>
	public int getHongJiaAll(){
		int allHongJia=0;
		for(int i=0;i<zb.Length;i++){
			if(zb[i]!="0"){
				UserZBInfo temp=UserConfigure.userZBData.getUserZBInfoForID(int.Parse(zb[i]));
				allHongJia+=temp.ZBId.hongZengJia;
			}
		}
		return allHongJia;
	}
	
}

public class UserHeroData{
	public Dictionary<int,UserHeroInfo> userHero=new Dictionary<int, UserHeroInfo>();

	//排序后的玩家hero
	public List<UserHeroInfo> heroPai=new List<UserHeroInfo>();

	public void resetInfo(JsonData data){
		int length=data.Count;
		for(int i=0;i<length;i++){
			UserHeroInfo temp=new UserHeroInfo();
			temp.resetInfo(data[i]);
			// Keyed by the config hero id; a repeated id makes Add throw.
			userHero.Add(int.Parse(data[i]["hero"].ToString()),temp);
		}
		
	}

	/// <summary>
	/// Heroes with 0 hp are left out. Each remaining hero goes before the first entry with lower
	/// pinZhi, or with equal pinZhi and dengJi not above its own, so the order is pinZhi then
	/// dengJi, both descending: visiting (3,5), (3,7), (4,1) ends as (4,1), (3,7), (3,5).
	/// </summary>
	public void YiJianHero(){
		//一健布阵（带血排序） 
		List<UserHeroInfo> paiXuHeros = new List<UserHeroInfo>();
		foreach (UserHeroInfo item in userHero.Values)
		{
			if (item.hp == 0) { continue; }
			bool temp = false;
			for (int i = 0; i < paiXuHeros.Count; i++)
			{
				if (paiXuHeros[i].hero.pinZhi > item.hero.pinZhi)
				{
					continue;
				}
				else if (paiXuHeros[i].hero.pinZhi == item.hero.pinZhi)
				{
					if (paiXuHeros[i].dengJi > item.dengJi)
					{
						continue;
					}
					else
					{
						paiXuHeros.Insert(i, item);
						temp = true;
						break;
					}
				}
				else if (paiXuHeros[i].hero.pinZhi < item.hero.pinZhi)
				{
					paiXuHeros.Insert(i, item);
					temp = true;
					break;
				}
			}
			if (!temp)
			{
				paiXuHeros.Add(item);
			}
		}
		GameInfo.heros.Clear();
		int zhenCount = 0;
		if (paiXuHeros.Count < 5)
		{
			zhenCount = paiXuHeros.Count;
		}
		else { zhenCount = 5; }
		// With no eligible heroes this stays empty, and so does the matrix.
		string matrixStr="";
		for (int u = 0; u < zhenCount; u++)
		{
			GameInfo.heros.Add(paiXuHeros[u].hero.id);
			if(u!=zhenCount-1){
				matrixStr+=paiXuHeros[u].hero.id+",";
			}else{
				matrixStr+=paiXuHeros[u].hero.id;
			}
		}
		// Joining and re-splitting with RemoveEmptyEntries leaves matrix holding the same ids as
		// GameInfo.heros, as text, and an empty array when there are none.
		GameInfo.userGameInfo.matrix=matrixStr.Split(new char[]{','},System.StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// Formation heroes come first in matrix order, skipping ids not owned; every other owned hero,
	/// those at 0 hp included, is then placed after them by the same pinZhi-then-dengJi rule as
	/// YiJianHero.
	/// </summary>
	public void setHeroPaiXu(){
		heroPai.Clear();
		int length=GameInfo.userGameInfo.matrix.Length;
		for(int i=0;i<length;i++){
			UserHeroInfo zhenHero=getUserHeroInfoForHero(int.Parse(GameInfo.userGameInfo.matrix[i]));
			if(zhenHero!=null){
				heroPai.Add(zhenHero);
			}
		}
		int zhenCount=heroPai.Count;
		bool temp=false;
		foreach(UserHeroInfo item in userHero.Values){
			temp=false;
			for(int i=0;i<length;i++){
				if(item==getUserHeroInfoForHero(int.Parse(GameInfo.userGameInfo.matrix[i]))){
					temp=true;
				}
			}
			if(temp){
				continue;
			}
			// The search starts after the formation heroes found above.
			for(int i=zhenCount;i<heroPai.Count;i++){
				if(heroPai[i].hero.pinZhi>item.hero.pinZhi){
					continue;
				}else if(heroPai[i].hero.pinZhi==item.hero.pinZhi){
					if(heroPai[i].dengJi>item.dengJi){
						continue;
					}else{
						heroPai.Insert(i,item);
						temp=true;
						break;
					}
				}else if(heroPai[i].hero.pinZhi<item.hero.pinZhi){
					heroPai.Insert(i,item);
					temp=true;
					break;
				}
			}
			if(!temp){
				heroPai.Add(item);
			}
		}
	}

	/// <summary>
	/// Returns null for a hero id not owned.
	/// </summary>
	public UserHeroInfo getUserHeroInfoForHero(int id){
		UserHeroInfo info=new UserHeroInfo();
		if(userHero.TryGetValue(id,out info)){
			info=userHero[id];
			return info;
		}
		return null;
	}
}
