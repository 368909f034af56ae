/*
 * Parses skill rows from JSON into SkillInfo records indexed by their skill number;
 * getSkillInfoForID returns the record, or null when none exists.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class SkillInfo{
	public int skill;
	public int jiNengShangHai;
	public int shangHaiChengZhang;
	public int buff;
	public int buffGaiLv;
	public string teXiao;
	public string name;
	public string miaoShu;
	public string icon;
	public int skillType;
	

	public void resetInfo(JsonData data){
		skill=int.Parse(data["skill"].ToString());
		jiNengShangHai=int.Parse(data["jiNengShangHai"].ToString());
		shangHaiChengZhang=int.Parse(data["shangHaiChengZhang"].ToString());
		buff=int.Parse(data["buff"].ToString());
		buffGaiLv=int.Parse(data["buffGaiLv"].ToString());
		teXiao=data["teXiao"].ToString();
		name=data["name"].ToString();
		miaoShu=data["miaoShu"].ToString();
		icon=data["icon"].ToString();
		skillType=int.Parse(data["skillType"].ToString());
	}
}

public class SkillData{
	public Dictionary<int,SkillInfo> skill=new Dictionary<int, SkillInfo>();

	public void resetInfo(JsonData data){

		int length=data.Count;
		for(int i=0;i<length;i++){
			SkillInfo temp=new SkillInfo();
			temp.resetInfo(data[i]);
			// The key is the row's own skill field, so two rows with the same skill make
			// Dictionary.Add throw.
			skill.Add(int.Parse(data[i]["skill"].ToString()),temp);
		}
		
	}
	
	public SkillInfo getSkillInfoForID(int id){
		SkillInfo info=new SkillInfo();
		// The SkillInfo created above is replaced by TryGetValue's out value; only found records
		// are returned.
		if(skill.TryGetValue(id,out info)){
			info=skill[id];
			return info;
		}
        return null;
		
	}
}
