/*
 * Holds a UI Text reference for other components to fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class ADTiShiKuang : MonoBehaviour {
	public Text zi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
