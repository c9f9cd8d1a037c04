/*
 * Destroys its own GameObject as soon as the component starts.
 */
using UnityEngine;

//指定したオブジェクトを削除
[System.Serializable]
public class DestroyObject : MonoBehaviour {

	//PrefabLoad2Sceneに使用
	//ゲームオブジェクトを削除する処理
	public void Start () {
		Destroy (gameObject);
	}

}
