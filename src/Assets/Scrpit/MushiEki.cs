/*
 * Plays a three-frame texture-offset animation once at start, 0.05 s per step, then leaves the
 * material on the third frame, because the coroutine does not loop.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MushiEki : MonoBehaviour {
	
	private Vector2[] mushiTexPosition = new Vector2[3]{new Vector2 (0.25f,0.75f),
														new Vector2 (0.5f,0.75f),
														new Vector2 (0.5f,0.5f)};//テクスチャオフセット
	
	/*Start*/
	public void Start () {
		StartCoroutine(this.StartAnimation());
	}
	/*End*/
	
	/*アニメーション*/
	public  IEnumerator StartAnimation () {
			gameObject.renderer.material.SetTextureOffset("_MainTex", mushiTexPosition[0]);
			yield return new WaitForSeconds(0.05f);
			gameObject.renderer.material.SetTextureOffset("_MainTex", mushiTexPosition[1]);
			yield return new WaitForSeconds(0.05f);
			gameObject.renderer.material.SetTextureOffset("_MainTex", mushiTexPosition[2]);
	}
	/*End*/
	
	public void Main () {
		
	}
}
