/*
 * Shakes the camera viewport, switches player control around interlude animations, and loads the
 * next scene. Any code can call the static shakeCamera to set a shared flag; Update then jitters
 * cam.rect for 0.2 seconds and restores the full viewport. interludeStart and InterludeOver turn
 * win.isControllable off and on, and keep it off while mapStart is shown.
 */
using UnityEngine;

public class CameraJB : MonoBehaviour {
		float fps = 20;
		float frameTime = 0.02f;
		/// <summary>
		/// Static so any caller can request a shake without a reference; Update clears it when the
		/// shake ends.
		/// </summary>
		public static bool isshakeCamera = false;
		float shakeTime = 0f;
		float shakeDelta = 0.01f;
		public Windows win;
		public GameObject mapStart;
		public Camera cam;
		// Use this for initialization
		void Start () {
				shakeTime = 0.2f;
				fps = 20;
				frameTime = 0.02f;
				shakeDelta = 0.01f;
		}

		public void gotoBattlefield () {
			if (GameInfo.nextScene == "UIScene") {
				Application.LoadLevel("UIScene");
			} else {
				Application.LoadLevel("LoadingScene");
			}
		}

		public void interludeStart (){
			if (win != null) {
				win.isControllable = false;
			}
		}
		
		public void InterludeOver () {
			if (win != null) {
				if(mapStart != null && mapStart.activeSelf)
				{
					win.isControllable = false;
				}else{
					win.isControllable = true;
					if(win.GetComponent<BattlefieldScene>() != null){
					win.GetComponent<BattlefieldScene>().resetInfo();
					}
				}
			}
		}
	
		// Update is called once per frame
		void Update () {
				if (isshakeCamera && shakeTime > 0) {
						shakeTime -= Time.deltaTime; 
						if (shakeTime <= 0) { 
								// Restoring the full rect and the timer values lets the next
								// shakeCamera call run a fresh 0.2 s shake.
								cam.rect = new Rect (0f, 0f, 1f, 1f);
								isshakeCamera = false;
								shakeTime  = 0.2f;
								fps = 20;
								frameTime = 0.02f;
								shakeDelta = 0.01f;
						} else {
								frameTime += Time.deltaTime;
								// At fps 20 the viewport moves once per 0.05 s, offset by up to
								// ±0.01 of the screen on each axis.
								if (frameTime > 1f / fps) {
										frameTime = 0f;
										cam.rect = new Rect (shakeDelta * (-1 + 2 * UnityEngine.Random.value), shakeDelta * (-1 + 2 * UnityEngine.Random.value), 1f, 1f);
								}
						}
				}	
		}
	public static void shakeCamera ()
	{
				isshakeCamera = true;
	}
}
