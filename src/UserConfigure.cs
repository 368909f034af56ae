/*
 * Holds the player's hero, map, game and equipment data as static objects created once, and each
 * reset method hands a JSON array to the matching object's resetInfo.
 */
using UnityEngine;
using LitJson;

public class UserConfigure{

	//英雄数据
	public static UserHeroData userHeroData=new UserHeroData();

	//地图数据
	public static UserMapData userMapData=new UserMapData();

	//游戏数据
	public static UserGameData userGameData=new UserGameData();

	//装备数据
	public static UserZBData userZBData=new UserZBData();

	
	public static void resetUserHeroData(JsonData data){
		userHeroData.resetInfo(data);
	}

	public static void resetUserMapData(JsonData data){
		userMapData.resetInfo(data);
	}

	public static void resetUserGameData(JsonData data){
		userGameData.resetInfo(data);
	}

	public static void resetUserZBData(JsonData data){
		userZBData.resetInfo(data);
	}



}
