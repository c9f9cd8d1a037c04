/*
 * Fades this renderer's material in from transparent on each enable, then loads the
 * DifficultySelect scene asynchronously.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NextSceneAnimation : MonoBehaviour {

	float aValue;
	float time;

	public NextSceneAnimation() {
		this.time = 1.5f;
	}

	public virtual void Awake () {
		Color color = this.renderer.material.color;
		color.a = 0;
		this.renderer.material.color = color;
	}

	public virtual void OnEnable () {
		StartCoroutine(Vanish());
	}

	public virtual IEnumerator Vanish (){
		while(aValue<1) {
			// At a rate of 1.5 per second, the fade takes about 0.67 seconds.
			aValue += Time.deltaTime*time;
			Color color = this.renderer.material.color;
			color.a = aValue;
			this.renderer.material.color = color;
			yield return null;
		}
		AsyncOperation loading = Application.LoadLevelAsync("DifficultySelect");
		yield return loading;
	}

	public virtual void Main (){
	}
}
