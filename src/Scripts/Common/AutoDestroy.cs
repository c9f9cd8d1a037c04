/*
 * Counts aValue down by time per second on each frame and destroys its GameObject once aValue is
 * zero or below, so the defaults of 1 and 0.5 give about two seconds.
 */
using UnityEngine;
using System.Collections;

//ワールドダイヤモンドのプレハブに使用
//自分自身を消す
[System.Serializable]
public class AutoDestroy : MonoBehaviour {

	public float aValue = 1;
	public float time = 0.5f;

	public void Start () {
		StartCoroutine (Vanish ());
	}

	public IEnumerator Vanish () {
		while (true) {
			if (aValue > 0) {
				aValue -= Time.deltaTime * time;
			} else {
				if (aValue <= 0) {
					Destroy (gameObject);
				}
			}
			yield return null;
		}
	}


}
