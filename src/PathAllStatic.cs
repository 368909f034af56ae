/*
 * Holds static resource path prefixes, most of them folders ending in '/', which callers join with
 * a file name, as LoadingScene does with loadingPic+1. Enum_Configure gives each config table's
 * position in Configure.json, numbered 0 through 14.
 */
using UnityEngine;

public class PathAllStatic{
	//配置文件目录
	public static string configure="Info/";
	//英雄预制件目录
	public static string hero="Hero/";
	//场景目录
	public static string scenes="Scenes/";
	//攻击特效路径
	public static string attackEffect="Effect/Prefab/";
	//头像框
	public static string touXiang="UI/头像框/";

	public static string zbPic = "UI/zbPic/";
	//道具图片
	public static string itemPic="UI/itemPic/";

	public static string pinZhiKuang2="UI/TouXiang2/";

	public static string zhuangBeiKuang = "UI/zhuangBeiKuang/";

	public static string userInfo="Info/UserInfo/";

	/// <summary>
	/// Unlike most entries here, this one does not end in '/'.
	/// </summary>
	public static string attackBiaoZhi = "BiaoZhi/attack/attack0";

	public static string attackPicBiaoZhi="BiaoZhi/pic/";

	public static string dropBiaoZhi="BiaoZhi/drop/";

	public static string MusicPath = "music/";

	public static string SceneBg = "SceneBg/";
	//弹出
	public static string tanChuPath = "UI/effect/";
	//loading
	public static string loadingPic = "UI/loading/";
	//配置表在Configure.json中的顺序
	public enum Enum_Configure{Drop=0,Hero=1,Scene=2,Level=3,Skill=4,Buff=5,Dog=6,Open=7,ZhuangBei=8,ZBQH=9,TC=10,Item=11,Yinggao=12,JiFen=13,Gift=14}

	void Start () {
	}

	void Update () {
	}
}
