/*
 * Parses one JSON row into a formation record; diRen becomes an array split on commas, and numeric
 * fields go through int.Parse, which throws on non-numeric text.
 */
using UnityEngine;
using LitJson;

public class JiHeInfo
{
	public int id;
	public string tieTu;//阵型贴图
	public string[] diRens;//顺序id
	public int dropId;//掉落id
	public int musicID;//音乐id
	public string beijing;//背景图

	public void resetInfo(JsonData data){
		id=int.Parse(data["id"].ToString());
		tieTu=data["tieTu"].ToString();
		diRens=data["diRen"].ToString().Split(',');
		dropId=int.Parse(data["dropId"].ToString());
		musicID=int.Parse(data["musicID"].ToString());
		beijing=data["beijing"].ToString();

	}
}
