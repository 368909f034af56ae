/*
 * Rebuilds the player's saved state from PlayerPrefs. Four JSON strings are parsed with LitJson
 * and handed to UserConfigure, and the comma-joined gift list is split into GameInfo.liBaos. Each
 * loader is public, so one part can be refreshed alone, as buyLiBao does for the gift list.
 */
using UnityEngine;
using LitJson;
public class LoadUserInfo
{

	public static void LoadJson ()
	{
		loadUserGameInfo();
		loadUserHeroInfo();
		loadUserMapInfo();
		loadUserZBInfo();
		loadUserLiBaoInfo();
	}
	public  static void loadUserHeroInfo ()
	{

		string text = PlayerPrefs.GetString("UserHeroInfo");
		JsonData items =  JsonMapper.ToObject(text);
		UserConfigure.resetUserHeroData(items);
	}
	public  static void loadUserMapInfo ()
	{
		
		string text = PlayerPrefs.GetString("UserMapInfo");
		JsonData items =  JsonMapper.ToObject(text);
		UserConfigure.resetUserMapData(items);
	}
	public  static void loadUserGameInfo ()
	{
		
		string text = PlayerPrefs.GetString("UserGameInfo");
		JsonData items =  JsonMapper.ToObject(text);
		UserConfigure.resetUserGameData(items);
	}
	public  static void loadUserZBInfo ()
	{
		
		string text = PlayerPrefs.GetString("UserZBInfo");
		JsonData items =  JsonMapper.ToObject(text);
		UserConfigure.resetUserZBData(items);
	}
	public static void loadUserLiBaoInfo ()
	{
		string tem = PlayerPrefs.GetString("liBao");
		
		// Entries keep their append order; LiBaoInfo.buyLiBao adds each new one after a comma.
		GameInfo.liBaos = tem.Split(',');
	}
}
