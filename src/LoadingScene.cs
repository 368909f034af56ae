/*
 * On start, shows the picture at PathAllStatic.loadingPic+1, that is "UI/loading/1", and loads the
 * scene named by GameInfo.nextScene asynchronously in a coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScene : Windows {
	//进度条
	public Image img;

	private AsyncOperation async;

	private uint _nowprocess;


	void Start () {
		LoadPic.loadPic(img,PathAllStatic.loadingPic+1);
		StartCoroutine(loadScene());
	}

	IEnumerator loadScene(){

		async = Application.LoadLevelAsync(GameInfo.nextScene);

		yield return async; //异步加载
	}

	// Update is called once per frame
	void Update () {

	}


}
