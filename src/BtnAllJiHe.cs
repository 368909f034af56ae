/*
 * Exposes an inspector-assigned array of UI buttons for other components to read.
 */
using UnityEngine;
using UnityEngine.UI;
public class BtnAllJiHe : MonoBehaviour {
	public Button[] btns;
}
