/*
 * Fades a logo in and then out, and afterwards loads the TopMenu scene. Update starts a new FadeIn
 * or FadeOut each frame and copies alphaValue to the material.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TopLogoFade : MonoBehaviour {

	private float alphaValue;
	private bool inOutFlg;

	public TopLogoFade() {
		this.inOutFlg = true;
	}

	public virtual void Awake () {
		Color color = this.renderer.material.color;
		color.a = this.alphaValue;
		this.renderer.material.color = color;
	}

	public virtual void Update () {
		// Each started coroutine changes alpha by 0.5 × deltaTime before its first yield, so each
		// fade takes about two seconds. Once a limit is reached, later starts exit at once.
		if(inOutFlg)StartCoroutine(FadeIn());
		else StartCoroutine(FadeOut());
		Color color = this.renderer.material.color;
		color.a = this.alphaValue;
		this.renderer.material.color = color;
	}

	public virtual IEnumerator FadeIn (){
		if(alphaValue >= 1) yield break;
		alphaValue += 0.5f*Time.deltaTime;
		if(alphaValue >= 1) {
			yield return new WaitForSeconds(0.5f);
			inOutFlg = false;
		}
	}

	public virtual IEnumerator FadeOut (){
		if(alphaValue <= 0) yield break;
		alphaValue -= 0.5f*Time.deltaTime;
		if(alphaValue <= 0) {
			yield return new WaitForSeconds(0.5f);
			Application.LoadLevel("TopMenu");
		}
	}

	public virtual void Main (){
	}
}
