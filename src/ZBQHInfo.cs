/*
 * Loads a table pairing each equipment level lv with a gold amount, keyed by lv, and returns the
 * row for a level, or null when there is none.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class ZBQHInfo
{
	public int lv;
	public int gold;

	public void resetInfo(JsonData data){
		lv=int.Parse(data["lv"].ToString());
		gold=int.Parse(data["gold"].ToString());
		
	}
}

public class ZBQHData
{
	public Dictionary<int,ZBQHInfo> zbqh=new Dictionary<int,ZBQHInfo>();

	public void resetInfo(JsonData data){
		int length=data.Count;
		for(int i=0;i<length;i++){
			ZBQHInfo temp=new ZBQHInfo();
			temp.resetInfo(data[i]);
			// A repeated lv makes Add throw.
			zbqh.Add(int.Parse(data[i]["lv"].ToString()),temp);
		}


	}
	
	public ZBQHInfo getZBQHInfoForID(int id){
		ZBQHInfo info=new ZBQHInfo();
		if(zbqh.TryGetValue(id,out info)){
			info=zbqh[id];
			return info;
		}
        return null;
		
	}

}
