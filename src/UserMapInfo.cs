/*
 * Keeps the player's progress on each map, keyed by scene Id, with path rows, the current
 * position, and attack and drop positions parsed from text separated by '|' and ','. Looking up an
 * unseen Id creates, stores and returns an empty record.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class UserMapInfo{

	public SceneInfo scene;
	//当前位置
	public string[] currentPos;
	//行走位置
	public List<string[]> xingZou=new List<string[]>();


	//攻击的位置
	public  List<string[]> attackPos=new List<string[]>();
	//关卡掉落id
	public  List<string[]> dropPos=new List<string[]>();

	public void resetInfo(JsonData data){
		// scene is null when the Id is not in GameConfigure.sceneData.
		scene=GameConfigure.sceneData.getSceneInfoForID(int.Parse(data["Id"].ToString()));

		string temp=data["xingZou"].ToString();
		// An empty xingZou gives no rows, while an empty attackPos or dropPos still gives one row
		// with one empty string.
		if(temp!=string.Empty){
			string[] xingZouHangs=temp.Split('|');
			for(int i=0;i<xingZouHangs.Length;i++){
				xingZou.Add(xingZouHangs[i].Split(','));
			}
		}
		currentPos=data["currentPos"].ToString().Split(',');
		
		string[] attackPosHangs=data["attackPos"].ToString().Split('|');
		for(int i=0;i<attackPosHangs.Length;i++){
			attackPos.Add(attackPosHangs[i].Split(','));
		}

		
		string[] dropPosHangs=data["dropPos"].ToString().Split('|');
		for(int i=0;i<dropPosHangs.Length;i++){
			dropPos.Add(dropPosHangs[i].Split(','));
		}
	}
}

public class UserMapData{
	public Dictionary<int,UserMapInfo> map=new Dictionary<int,UserMapInfo>();


	public void resetInfo(JsonData data){
		int length=data.Count;
		for(int i=0;i<length;i++){
			UserMapInfo temp=new UserMapInfo();
			temp.resetInfo(data[i]);
			map.Add(int.Parse(data[i]["Id"].ToString()),temp);
		}
		
	}

	public UserMapInfo getUserMapInfoForId(int id){
		UserMapInfo info=new UserMapInfo();
		if(map.TryGetValue(id,out info)){
			info=map[id];
			return info;
		}
		info=new UserMapInfo();
		JsonData temp=new JsonData();
		temp["Id"]=id;
		temp["xingZou"]=string.Empty;
		temp["currentPos"]=string.Empty;
		temp["attackPos"]=string.Empty;
		temp["dropPos"]=string.Empty;
		info.resetInfo(temp);
		// Storing the new record makes later lookups return this same object.
		map.Add(int.Parse(temp["Id"].ToString()),info);
		return info;
	}

}
