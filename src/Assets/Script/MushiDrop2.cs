/*
 * Drops this object along negative z at 10 units per second until it passes a fixed depth, then
 * snaps it, plays the landing clip and starts endless walk-frame and sway coroutines. Unlike
 * MushiDrop, the depths are hard-coded and cannot be set from a field.
 */
using UnityEngine;
using UnityScript.Lang;
using System;
using System.Collections;

[System.Serializable]
public class MushiDrop2 : MonoBehaviour {

	public UnityScript.Lang.Array MushiTexPosition;
	public AudioClip mushiDropSound;
	public AudioClip mushiLandingSound;

	public MushiDrop2() {
		 MushiTexPosition = new UnityScript.Lang.Array(new object[] {new Vector2(0, 0.5f), new Vector2(0.25f, 0.5f), new Vector2(0, 0.75f)});
	}

	public virtual void Start () {
		StartCoroutine(Drop());
	}

	public virtual IEnumerator Drop (){
		yield return new WaitForSeconds(0.01f);
		// Falling ends once z is at or below -2.05, but the snap below places the object at -2.1,
		// a further 0.05 down.
		while(this.gameObject.transform.position.z > -2.05f) {
			Vector3 position = this.gameObject.transform.position;
			position.z = this.gameObject.transform.position.z - Time.deltaTime * 10;
			this.gameObject.transform.position = position;
			yield return null;
		}
		Vector3 landingPosition = this.gameObject.transform.position;
		landingPosition.z = -2.1f;
		this.gameObject.transform.position = landingPosition;
		audio.PlayOneShot(mushiLandingSound, 0.6f * GameSetting.SoundSetting());
		StartCoroutine(Walk());
		StartCoroutine(Roteto());
	}

	public virtual IEnumerator Walk () {
		for (;;) {
			gameObject.renderer.material.SetTextureOffset("_MainTex", (Vector2)MushiTexPosition[0]);
			yield return new WaitForSeconds(0.08f);
			gameObject.renderer.material.SetTextureOffset("_MainTex", (Vector2)MushiTexPosition[1]);
			yield return new WaitForSeconds(0.08f);
			gameObject.renderer.material.SetTextureOffset("_MainTex", (Vector2)MushiTexPosition[2]);
			yield return new WaitForSeconds(0.08f);
		}
	}

	/// <summary>
	/// Same sway as the drop variant: the raw quaternion y oscillates between about 0.763 and 0.937
	/// while the other components are left unchanged.
	/// </summary>
	public virtual IEnumerator Roteto () {
		for (;;) {
			Quaternion rotation = this.transform.rotation;
			rotation.y = 5 * Mathf.Deg2Rad * Mathf.Sin(Time.timeSinceLevelLoad) + 0.85f;
			this.transform.rotation = rotation;
			yield return null;
		}
	}

	public virtual IEnumerator Main (){
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(mushiDropSound, 0.6f * GameSetting.SoundSetting());
	}
}
