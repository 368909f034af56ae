/*
 * Parses a level table from JSON into SceneInfo records keyed by id. Multi-row fields (zhangAi,
 * guaiWu, drop) are split first on '|' into rows and then on ',' into cells, so "1,2|3,4" becomes
 * two rows of two strings.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class SceneInfo
{
	public int id;
	public string zhangJie;
	public string guan;
	public string Jianjie;
	public List<string[]> zhangAi=new List<string[]>();
	public string[] start;
	public List<string[]> guaiWu=new List<string[]>();
	public string[] nest;
	public int nextId;
	public int frontId;
	public string path;
	public int siwang;
	public List<string[]> drop=new List<string[]>();
	public int musicID;

	/// <summary>
	/// The lists are created with the object and only appended to, so a second resetInfo on the
	/// same instance adds rows after the old ones.
	/// </summary>
	public void resetInfo(JsonData data){
		id=int.Parse(data["id"].ToString());
		zhangJie=data["zhangJie"].ToString();
		guan=data["guan"].ToString();
		Jianjie=data["Jianjie"].ToString();
		// An empty field still yields one row holding one empty string, since Split never returns
		// an empty array.
		string[] temp=data["zhangAi"].ToString().Split('|');
		for(int i=0;i<temp.Length;i++){
			zhangAi.Add(temp[i].Split(','));
		}
		start=data["start"].ToString().Split(',');
		string[] guaiWuHangs=data["guaiWu"].ToString().Split('|');
		for(int i=0;i<guaiWuHangs.Length;i++){
			guaiWu.Add(guaiWuHangs[i].Split(','));
		}
		string[] dropHangs=data["drop"].ToString().Split('|');
		for(int i=0;i<dropHangs.Length;i++){
			drop.Add(dropHangs[i].Split(','));
		}
		nest=data["nest"].ToString().Split(',');
		// nextId is read from the JSON key "nestId".
		nextId=int.Parse(data["nestId"].ToString());
		frontId=int.Parse(data["frontId"].ToString());
		path=data["path"].ToString();
		siwang=int.Parse(data["siwang"].ToString());
		musicID=int.Parse(data["musicID"].ToString());
	}
}

public class SceneData
{
	public Dictionary<int,SceneInfo> scene=new Dictionary<int, SceneInfo>();

	public void resetInfo(JsonData data){

		int length=data.Count;
		for(int i=0;i<length;i++){
			SceneInfo temp=new SceneInfo();
			temp.resetInfo(data[i]);
			scene.Add(int.Parse(data[i]["id"].ToString()),temp);
		}

	}

	public SceneInfo getSceneInfoForID(int id){
		SceneInfo info=new SceneInfo();
		if(scene.TryGetValue(id,out info)){
			info=scene[id];
			return info;
		}
        return null;
		
	}

}
