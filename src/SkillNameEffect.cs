/*
 * Slides a skill name and portrait in for 0.3 s: type 0 comes from the left to x -108, and any
 * other type comes from the right to 108. After about one second it hides the banner and calls
 * retAction, which HeroAttackInfo uses to continue its turn.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillNameEffect : MonoBehaviour {
	
	public Text nameText;
	public Image namePic;
	public Image diRenPic;
	public Text diRenText;
	public System.Action retAction;
	public static SkillNameEffect _instance;
	public GameObject left;
	public GameObject right;
	
	void Start () {
	}
	
	void Awake()
	{
		// The last instance to run Awake becomes the shared instance.
		_instance = this;
		left.SetActive(false);
		right.SetActive(false);
	}
	
	public void setInfo(System.Action ret,int type,SkillInfo info,string picPath)
	{
		retAction = ret;
		
		if(type == 0)
		{
			left.SetActive(true);
			nameText.text = info.name;
			LoadPic.loadPic(namePic,picPath);
			left.transform.localPosition = new Vector3(-1180,left.transform.localPosition.y,0);
			iTween.moveTo(left,0.3f,0,new Vector3(-108,left.transform.localPosition.y,0));
			this.Invoke("type0Over",1);
		}
		else
		{
			right.SetActive(true);
			diRenText.text = info.name;
			LoadPic.loadPic(diRenPic,picPath);
			right.transform.localPosition = new Vector3(1180,right.transform.localPosition.y,0);
			iTween.moveTo(right,0.3f,0,new Vector3(108,right.transform.localPosition.y,0));
			this.Invoke("type1Over",1);
		}
	}
	
	void type1Over()
	{
		this.CancelInvoke("type1Over");
		right.SetActive(false);
		// retAction is the callback from the latest setInfo call and runs once for each banner.
		retAction();
	}
	
	void type0Over()
	{
		this.CancelInvoke("type0Over");
		left.SetActive(false);
		retAction();
	}
	
	void Update () {	
	}
}
