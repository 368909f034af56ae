/*
 * Loads the static game tables from JSON text assets under PathAllStatic.configure. LoadJson reads
 * the master Configure asset, an array whose entries are picked by Enum_Configure index and each
 * carry a "path" to a table file. Each loader then loads that file, parses it with LitJson and
 * passes the JsonData to the matching GameConfigure reset method, in the order listed.
 */
using UnityEngine;
using LitJson;
public class LoadJsonInfo 
{

	public static void LoadJson ()
	{
		// Resources.Load returns null for a missing asset, so reading .text throws and none of the
		// tables below load.
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+"Configure", typeof(TextAsset)));
		string text = textAsset.text;

		JsonData items =  JsonMapper.ToObject(text);
		// The enum value cast to int is the array index, so the master file's entry order must
		// match Enum_Configure.
		loadDropInfo(items[(int)PathAllStatic.Enum_Configure.Drop]["path"].ToString());
		loadHeroInfo(items[(int)PathAllStatic.Enum_Configure.Hero]["path"].ToString());
		loadSceneInfo(items[(int)PathAllStatic.Enum_Configure.Scene]["path"].ToString());
		loadLevelInfo(items[(int)PathAllStatic.Enum_Configure.Level]["path"].ToString());
		loadSkillInfo(items[(int)PathAllStatic.Enum_Configure.Skill]["path"].ToString());
		loadBuffInfo(items[(int)PathAllStatic.Enum_Configure.Buff]["path"].ToString());
		// The Dog entry supplies the path for the DiRen table.
		loadDiRenInfo(items[(int)PathAllStatic.Enum_Configure.Dog]["path"].ToString());
		// The Open entry supplies the path for the JiHe table.
		loadJiHeInfo(items[(int)PathAllStatic.Enum_Configure.Open]["path"].ToString());
		loadZhuangBeiInfo(items[(int)PathAllStatic.Enum_Configure.ZhuangBei]["path"].ToString());
		loadZBQHInfo(items[(int)PathAllStatic.Enum_Configure.ZBQH]["path"].ToString());
		// The TC entry supplies the path for the ChouJiang table, which goes to resetCJData.
		loadChouJiangInfo(items[(int)PathAllStatic.Enum_Configure.TC]["path"].ToString());
		loadItemInfo(items[(int)PathAllStatic.Enum_Configure.Item]["path"].ToString());
		// The Yinggao entry supplies the path for the YinXiao table.
		loadYinXiaoInfo(items[(int)PathAllStatic.Enum_Configure.Yinggao]["path"].ToString());
		loadJiFenInfo(items[(int)PathAllStatic.Enum_Configure.JiFen]["path"].ToString());
		loadGiftInfo(items[(int)PathAllStatic.Enum_Configure.Gift]["path"].ToString());
	}
	/// <summary>
	/// Each loader is public, so one table can be parsed again from its path without rereading the
	/// master file.
	/// </summary>
	public  static void loadHeroInfo (string  path)
	{
		// The path from the master file is relative to PathAllStatic.configure and has no
		// extension, as Resources.Load requires.
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		// Parse errors in a table file throw here, before GameConfigure is touched.
		JsonData items =  JsonMapper.ToObject(text);
		GameConfigure.resetHeroData(items);
	}
	public  static void loadDropInfo (string  path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		GameConfigure.resetDropData(items);
	}
	public  static void loadSceneInfo (string  path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		GameConfigure.resetSceneData(items);
	}
	public static void loadLevelInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		GameConfigure.resetLevelData(items);
	}
	public static void loadSkillInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		GameConfigure.resetSkillData(items);
	}
	public static void loadBuffInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		GameConfigure.resetBuffData(items);
	}
	public static void loadDiRenInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		// Enemy data is read from the file named by the Dog entry.
		GameConfigure.resetDiRenData(items);
	}
	public static void loadJiHeInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		GameConfigure.resetJiHeData(items);
	}
	public static void loadZhuangBeiInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		GameConfigure.resetZhuangBeiData(items);
	}
	public static void loadZBQHInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		// ZBQH data comes from its own file and goes to resetZBQHData, separate from the equipment
		// table above.
		GameConfigure.resetZBQHData(items);
	}
	public static void loadChouJiangInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		GameConfigure.resetCJData(items);
	}
	public static void loadItemInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		// The item table resolves the IDs used by LiBaoInfo, such as 800001 to 800005.
		GameConfigure.resetItemData(items);
	}
	public static void loadYinXiaoInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		GameConfigure.resetYinXiaoData(items);
	}
	public static void loadJiFenInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		GameConfigure.resetJiFenData(items);
	}
	public static void loadGiftInfo (string path)
	{
		TextAsset textAsset = (TextAsset)(Resources.Load(PathAllStatic.configure+path, typeof(TextAsset)));
		string text = textAsset.text;
		JsonData items =  JsonMapper.ToObject(text);
		// The gift table is the last one LoadJson loads.
		GameConfigure.resetGiftData(items);
	}
}
