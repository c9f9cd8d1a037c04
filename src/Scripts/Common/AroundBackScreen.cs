/*
 * Spins this object about its local Y axis every frame, in the negative direction, at rotetoSpeed
 * degrees per second.
 */
using UnityEngine;
using System.Collections;

//背景の座標を回転する
//サーフィン時
[System.Serializable]
public class AroundBackScreen : MonoBehaviour {

	public float rotetoSpeed;

	public void Start () {
		StartCoroutine (RotetoBg ());
	}

	//背景の座標を回転する
	public IEnumerator RotetoBg () {
		while (true) {
			transform.Rotate (0, -Time.deltaTime * rotetoSpeed, 0);
			yield return null;
		}
	}
}
