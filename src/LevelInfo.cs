/*
 * Loads a table of levels and the exp tied to each, keyed by lv, and returns the entry for a level
 * or null if it is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class LevelInfo
{
	public int lv;
	public int exp;

	public void resetInfo(JsonData data){
		lv=int.Parse(data["lv"].ToString());
		exp=int.Parse(data["exp"].ToString());
		
	}
}

public class LevelData
{
	public Dictionary<int,LevelInfo> level=new Dictionary<int,LevelInfo>();

	public void resetInfo(JsonData data){
		int length=data.Count;
		for(int i=0;i<length;i++){
			LevelInfo temp=new LevelInfo();
			temp.resetInfo(data[i]);
			// Dictionary.Add throws on a repeated lv, including when resetInfo runs twice.
			level.Add(int.Parse(data[i]["lv"].ToString()),temp);
		}


	}
	
	public LevelInfo getLevelInfoForID(int id){
		LevelInfo info=new LevelInfo();
		if(level.TryGetValue(id,out info)){
			info=level[id];
			return info;
		}
        return null;
		
	}

}
