using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup text animation. The object removes itself when the animation ends.
/// </summary>
public class TanKuangTool : MonoBehaviour {
//***动画***
	public Text textView;
	// Use this for initialization
	void Start () {
	
	}

	//设置动画的文字
	public void setTextZi(string zi){
		textView.text=zi;
	}
	//dong画结束
	public void animOver(){
		Destroy(this.gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
