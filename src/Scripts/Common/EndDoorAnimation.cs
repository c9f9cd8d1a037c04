/*
 * Plays a closing sequence: two side doors swing shut, a center door wobbles and settles, an
 * interstitial ad is shown if an ad manager exists, then a darkening screen object is spawned.
 */
using UnityEngine;
using System.Collections;
//プレイリザルトスクリプトなどで定義している

[System.Serializable]
public class EndDoorAnimation : MonoBehaviour {

	//扉の生成位置
	public GameObject rightDoorObj;
	public GameObject leftDoorObj;
	public GameObject centerDoorObj;

	//画面を暗くする処理
	public GameObject screenBlackObj;
	private GoogleMobileAdsManager admobScript;

	public void Start () {
		StartCoroutine (DoorClose ());


		//スクリプト解析
		//アドモブを更新する
		if(GameObject.Find("GoogleMobileAdsManager") != null){
		// The coroutine started above first waits one second, so this lookup has finished before
		// the ad call near the end; if no GameObject has that name, admobScript stays null and the
		// ad step is skipped.
		admobScript = (GoogleMobileAdsManager)GameObject.Find("GoogleMobileAdsManager").GetComponent("GoogleMobileAdsManager");
		}

	}

	//扉をの終わりを図る
	public IEnumerator DoorClose () {
		yield return new WaitForSeconds (1.0f);

		// Writes the z component of each rotation quaternion directly: the right door rises by 1.5
		// per second until it is no longer negative, and the left door falls by the same amount
		// each frame.
		while (rightDoorObj.transform.rotation.z < 0) {
			Quaternion rightRotation = rightDoorObj.transform.rotation;
			rightRotation.z = rightRotation.z + Time.deltaTime * 1.5f;
			rightDoorObj.transform.rotation = rightRotation;
			Quaternion leftRotation = leftDoorObj.transform.rotation;
			leftRotation.z = leftRotation.z - Time.deltaTime * 1.5f;
			leftDoorObj.transform.rotation = leftRotation;
			yield return null;
		}

		// Sets both z components to exactly zero, because the last frame of the loop can overshoot
		// past zero.
		Quaternion rightClosed = rightDoorObj.transform.rotation;
		rightClosed.z = 0;
		rightDoorObj.transform.rotation = rightClosed;
		Quaternion leftClosed = leftDoorObj.transform.rotation;
		leftClosed.z = 0;
		leftDoorObj.transform.rotation = leftClosed;

		float startTime = Time.timeSinceLevelLoad;
		float amplitude = 0.8f;
		while (amplitude > 0) {
			amplitude -= Time.deltaTime * 0.4f;
			Quaternion centerRotation = centerDoorObj.transform.rotation;
			// Amplitude drops from 0.8 by 0.4 per second, so the wobble lasts about two seconds,
			// with a cosine that advances 200 degrees per second.
			centerRotation.y = amplitude * Mathf.Cos (Mathf.Deg2Rad* 200 * (Time.timeSinceLevelLoad - startTime));
			centerDoorObj.transform.rotation = centerRotation;
			yield return null;
		}

		yield return new WaitForSeconds (1.0f);

		//インタースティシャル広告を表示する
		if(admobScript != null){
		admobScript.DisplayInterstitial ();
		}
		yield return new WaitForSeconds (0.5f);

		// Spawned last, after the one second pause, the ad call and a half second wait.
		Instantiate (screenBlackObj, screenBlackObj.transform.position, Quaternion.identity);
	}
}
