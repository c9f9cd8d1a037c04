/*
 * Rocks a lid object back and forth on its local Y axis ten times a second.
 */
using UnityEngine;
using System.Collections;

//なべのふたの動きの処理
[System.Serializable]
public class NabeRoteto : MonoBehaviour {

	public void Start () {
		StartCoroutine (RotetoAnimation ());
	}

	//なべのふたを回転させる
	public IEnumerator RotetoAnimation () {
		while (true) {
			//Angleの計算で回転している
			float angle = gameObject.transform.localEulerAngles.y
				+ 30 * Mathf.Sin(Time.time*10/180);
			Vector3 rotation = gameObject.transform.localEulerAngles;
			rotation.y = angle;
			gameObject.transform.localEulerAngles = rotation;
			yield return new WaitForSeconds (0.1f);
		}
	}
}
