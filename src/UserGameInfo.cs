/*
 * These classes hold players' saved records read from JSON. UserGameData.resetInfo walks a JSON
 * array and has each UserGameInfo parse its own fields. The records are then keyed by Id for
 * getUserGameInfoForId.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class UserGameInfo{
	public int Id;
	public string[] matrix;
	public int glod;
	public int yuanBao;
	public string name;
	public int lv;
	public int jingYan;
	public int jingYanDan;
	public int yao1;
	public int yao2;
	public int yao3;
	public int yao4;
	public int currentMap;

	public void resetInfo(JsonData data){
		// Each number field goes through int.Parse on its string form, which throws on a
		// non-numeric value. matrix is split with RemoveEmptyEntries, so "3,,5," gives {"3","5"}
		// and an empty string gives an empty array.
		Id=int.Parse(data["Id"].ToString());
		// Matrix holds hero ids as strings; the auto-pick writes it back.
		matrix=data["matrix"].ToString().Split(new char[]{','},System.StringSplitOptions.RemoveEmptyEntries);
		glod=int.Parse(data["glod"].ToString());
		yuanBao=int.Parse(data["yuanBao"].ToString());
		name=data["name"].ToString();
		lv=int.Parse(data["lv"].ToString());
		jingYan=int.Parse(data["jingYan"].ToString());
		jingYanDan=int.Parse(data["jingYanDan"].ToString());
		yao1=int.Parse(data["yao1"].ToString());
		yao2=int.Parse(data["yao2"].ToString());
		yao3=int.Parse(data["yao3"].ToString());
		yao4=int.Parse(data["yao4"].ToString());
		currentMap=int.Parse(data["currentMap"].ToString());
	}
}

public class UserGameData{
	public Dictionary<int,UserGameInfo> userGame=new Dictionary<int,UserGameInfo>();

	public void resetInfo(JsonData data){
		int length=data.Count;
		for(int i=0;i<length;i++){
			UserGameInfo temp=new UserGameInfo();
			temp.resetInfo(data[i]);
			// Keyed by Id; duplicates throw.
			userGame.Add(int.Parse(data[i]["Id"].ToString()),temp);
		}
		
	}

	/// <summary>
	/// Returns null for an unknown player id.
	/// </summary>
	public UserGameInfo getUserGameInfoForId(int id){
		UserGameInfo info=new UserGameInfo();
		if(userGame.TryGetValue(id,out info)){
			info=userGame[id];
			return info;
		}
        return null;
		
	}


}
