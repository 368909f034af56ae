/*
 * Runs a timing bar: the kong marker slides back and forth between x = -400 and 400, and where it
 * stops decides the hit grade. resetInfo sizes the yellow and red zones from enemy or drop data
 * and caches each zone's left and right edge. getAttackType freezes the marker and grades it
 * against those edges, and huiHeOver rewinds it for the next round. The marker only moves while
 * isBegin is true and isAttack is false.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AttackController : MonoBehaviour {

    public GameObject kong;
    public Image huang;
    public Image hong;
    public List<int> yellow = new List<int>();
    public List<int> red = new List<int>();
    public bool isAttack;
    public float speed;
    public bool isBegin;
	// Use this for initialization
	void Start () {
	
	}
    void Awake()
    {
      
    }

    /// <summary>
    /// Zone edges are centre plus or minus half the width in local x; e.g. a red width of 80 at
    /// redPoint 100 gives edges 60 and 140. The red width includes the hero's getHongJiaAll bonus,
    /// and this overload leaves speed unchanged.
    /// </summary>
    public void resetInfo(DiRenInfo diRen, UserHeroInfo userInfo)
    {
        yellow.Clear();
        red.Clear();
        this.huang.rectTransform.sizeDelta = new Vector2(diRen.huangWright, this.huang.rectTransform.sizeDelta.y);
        this.hong.rectTransform.sizeDelta = new Vector2(diRen.redWright + userInfo.getHongJiaAll(), this.hong.rectTransform.sizeDelta.y);
        this.hong.transform.localPosition = new Vector3(diRen.redPoint, this.hong.transform.localPosition.y, 0);

        yellow.Add((int)(huang.rectTransform.sizeDelta.x / -2 + huang.transform.localPosition.x));
        yellow.Add((int)(huang.rectTransform.sizeDelta.x / 2 + huang.transform.localPosition.x));

        red.Add((int)(hong.rectTransform.sizeDelta.x / -2 + hong.transform.localPosition.x));
        red.Add((int)(hong.rectTransform.sizeDelta.x / 2 + hong.transform.localPosition.x));
    }

    /// <summary>
    /// Same zone setup without any hero bonus; this overload also loads the marker speed from
    /// zhiZhenSuDu.
    /// </summary>
    public void resetInfo(DropInfo diRen)
    {
        yellow.Clear();
        red.Clear();
        this.huang.rectTransform.sizeDelta = new Vector2(diRen.huangWright, this.huang.rectTransform.sizeDelta.y);
        this.hong.rectTransform.sizeDelta = new Vector2(diRen.redWright, this.hong.rectTransform.sizeDelta.y);
        this.hong.transform.localPosition = new Vector3(diRen.redPoint, this.hong.transform.localPosition.y, 0);
        yellow.Add((int)(huang.rectTransform.sizeDelta.x / -2 + huang.transform.localPosition.x));
        yellow.Add((int)(huang.rectTransform.sizeDelta.x / 2 + huang.transform.localPosition.x));

        red.Add((int)(hong.rectTransform.sizeDelta.x / -2 + hong.transform.localPosition.x));
        red.Add((int)(hong.rectTransform.sizeDelta.x / 2 + hong.transform.localPosition.x));

        this.speed = diRen.zhiZhenSuDu;
    }


    /// <summary>
    /// Edges are exclusive and red is tested first, so a marker inside both zones returns 3, inside
    /// only yellow returns 2, and anywhere else 0. It reads red and yellow at indexes 0 and 1, so a
    /// resetInfo call must come first.
    /// </summary>
    public int getAttackType()
    {
        isAttack = true;
        float x = kong.transform.localPosition.x;
        if(x>red[0] && x<red [1])
        {
            return 3;
        }
        if (x > yellow[0] && x < yellow[1])
        {
            return 2;
        }

        return 0;
    }

    public void huiHeOver()
    {
        // Puts the marker back at the left end and clears isAttack so Update moves it again.
        this.kong.transform.localPosition = new Vector3(-400, kong.transform.localPosition.y,0);
        isAttack = false;
    }
	// Update is called once per frame
	void Update () {
        if (isAttack||!this.isBegin)
        {
            return ;
        }
        // At an end the marker is pinned and its direction flips; e.g. at 395 with speed 300 and a
        // 0.05 s frame it would reach 410, so it is set to 400 and speed becomes -300.
        kong.transform.localPosition += new Vector3(speed * Time.deltaTime, 0, 0);
        if(kong.transform.localPosition.x>=400)
        {
            kong.transform.localPosition = new Vector3(400, kong.transform.localPosition.y, 0);
            this.speed *= -1;
            return;
        }
        if (kong.transform.localPosition.x <= -400)
        {
            kong.transform.localPosition = new Vector3(-400, kong.transform.localPosition.y, 0);
            this.speed *= -1;
            return;
        }
	}
}
