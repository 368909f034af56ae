/*
 * A confirmation box that shows an item's price and name; Enter sends the given code and the
 * stored callback to IGamePay._user.pay, then destroys the box.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ErCiQueRenKuang : MonoBehaviour
{
	public Text confirmText;
	private Action back;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void setInfo (ItemsInfo info,Action _back)
	{
		back = _back;
		confirmText.text = "确认花费"+info.price+"元购买"+info.Name+"吗？";
	}
	public void addEventEnterBtn (string code)
	{
		IGamePay._user.pay(code, back);
		Destroy(this.gameObject);
	}
	void Update ()
	{
	
	}
	
	
}
