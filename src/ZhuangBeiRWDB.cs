/*
 * Drives a horizontal strip of hero portraits with a selection frame. setInfo builds up to nine
 * portraits from heroPai, marks the first GameInfo.heros.Count as in the lineup, and places kuang
 * on currentHero. addEventdirectionBtn moves the selection, creates a portrait when the index
 * steps just past the built ones, and scrolls the strip once the index reaches zhuanNum.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ZhuangBeiRWDB : MonoBehaviour {

	public Transform heroAllView;
	public GameObject left;
	public GameObject right;
	public GameObject heroTou;
	public GameObject kuang;
	public int currentHero;
	public List<ZhuangBeiTouXiang> zhenHeros = new List<ZhuangBeiTouXiang>();
	/// <summary>
	/// The index from which the strip scrolls; each step beyond it shifts the strip 105 units left.
	/// </summary>
	private int zhuanNum = 8;
	// Use this for initialization
	void Start () {
	
	}
	
	public void setInfo () {
		left.SetActive(false);
		right.SetActive(true);
		heroAllView.localPosition = Vector3.zero;
		int num = 9;
		if (num > UserConfigure.userHeroData.heroPai.Count) {
			num = UserConfigure.userHeroData.heroPai.Count;
		}
		for(int i=0;i<num;i++)
		{
			GameObject obj = GameObject.Instantiate (heroTou);
			obj.transform.parent = heroAllView;
			// Portraits sit 105 units apart, starting at x = -419; index 3 lands at -104.
			obj.transform.localPosition = new Vector3 (105 * i -419, 7,0);
			obj.transform.localScale = Vector3.one;
			obj.GetComponent<ZhuangBeiTouXiang>().setInfo(UserConfigure.userHeroData.heroPai[i]);
			zhenHeros.Add(obj.GetComponent<ZhuangBeiTouXiang>());
			if(i<GameInfo.heros.Count) {
				zhenHeros[i].isZhen.SetActive(true);
			}
			else zhenHeros[i].isZhen.SetActive(false);
		}
		kuang.transform.localPosition = zhenHeros [currentHero].transform.localPosition;
	}

	public void xuanZhong (){
		kuang.SetActive (true);
		if (zhenHeros.Count != 0) {
			kuang.transform.localPosition = zhenHeros [currentHero].transform.localPosition;
		}
	}

	public void liKaiThis (){
		kuang.SetActive (false);
	}

	/// <summary>
	/// Returns the new index, or -1 when the move would leave the list, in which case the index is
	/// clamped back. The right arrow hides on the last hero and the left arrow on the first.
	/// </summary>
	public int addEventdirectionBtn (string str){
		switch (str) {
		case "right":
				currentHero++;
				left.SetActive(true);
				right.SetActive(true);
				if(currentHero == UserConfigure.userHeroData.heroPai.Count){
					currentHero = UserConfigure.userHeroData.heroPai.Count - 1;
					return -1;
				}
				if(currentHero == UserConfigure.userHeroData.heroPai.Count - 1){
					right.SetActive(false);
				}
				// A portrait is only missing when the index is exactly one past the built ones, so
				// at most one is created per step.
				if(currentHero == zhenHeros.Count){
					GameObject obj = GameObject.Instantiate (heroTou);
					obj.transform.parent = heroAllView;
					obj.transform.localPosition = new Vector3 (105 * currentHero -419, 7,0);
					obj.transform.localScale = Vector3.one;
					zhenHeros.Add(obj.GetComponent<ZhuangBeiTouXiang>());
					obj.GetComponent<ZhuangBeiTouXiang>().setInfo(UserConfigure.userHeroData.heroPai[currentHero]);
					if(currentHero < GameInfo.heros.Count) {
						zhenHeros[currentHero].isZhen.SetActive(true);
					}
					else zhenHeros[currentHero].isZhen.SetActive(false);
				}
			break;
		case "left":
			currentHero--;
			if(currentHero == -1){
				currentHero = 0;
				return -1;
			}
			right.SetActive(true);
			left.SetActive(true);
			if(currentHero == 0){
				left.SetActive(false);
			}
			break;
		}
		if(currentHero >= zhuanNum)
		{
			moveObj ();
		}
		kuang.transform.localPosition = zhenHeros [currentHero].transform.localPosition;
		return currentHero;
	}

	private void moveObj () {
		// For example, currentHero 10 moves the strip to x = (10 - 8) * -105 = -210.
		iTween.moveTo(heroAllView.gameObject,0.2f,0f,new Vector3((currentHero - zhuanNum)*-105,0,0));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
