/*
 * Shows a floating label with the given text and colour; removeThis destroys the label's object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PiaoZiTool : MonoBehaviour {
	
	public Text ziText;
	
	void Start()
	{
	}
	
	public void setInfo(string str,Color color)
	{
		ziText.color = color;
		ziText.text = str;
	}
	
	public void removeThis()
	{
		Destroy(this.gameObject);
	}
	
	
	void Update () {	
	}
}
