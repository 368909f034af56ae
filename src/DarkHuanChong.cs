/*
 * Animation event handlers that lock win's control when the animation starts, then restore it and
 * hide this object when it ends.
 */
using UnityEngine;

public class DarkHuanChong : MonoBehaviour {
	public Windows win;
	// Use this for initialization
	void Start () {
	}
	
	public void animStart (){
		win.isControllable = false;
	}

	public void animOver (){
		win.isControllable = true;
		gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
