/*
 * Starts an asynchronous load of the MainStage scene when the object starts, and logs a message on
 * every frame.
 */
using UnityEngine;
using System.Collections;
//ロード画面の処理

[System.Serializable]
public class DataLoading : MonoBehaviour {

	public IEnumerator Start () {
		AsyncOperation async = Application.LoadLevelAsync ("MainStage");
		yield return async;
	}

	public void Update(){
		Debug.Log ("Loading complete");
	}
	
}
