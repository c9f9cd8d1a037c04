/*
 * Fades this renderer's material in from transparent while moving two assigned transforms to the
 * right, then loads the MainStage scene asynchronously. All three coroutines start on each enable
 * and run independently, so the load may begin before either transform reaches x = 7.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NextScene : MonoBehaviour {

	
	public float aValue;
	public float time;
	public Transform mushiObj;
	public Transform mushiObj2;

	public NextScene() {
		this.time = 0.5f;
	}

	public virtual void Awake () {
		Color color = this.renderer.material.color;
		// Awake runs before OnEnable, so the fade always starts from alpha 0.
		color.a = 0;
		this.renderer.material.color = color;
	}

	public virtual void OnEnable () {
		StartCoroutine(Vanish());
		StartCoroutine(mushiMove());
		StartCoroutine(mushiMove2());
	}

	public virtual IEnumerator Vanish (){
		while(aValue<1) {
			// At the default rate of 0.5 per second the fade takes about two seconds. aValue is
			// never reset, so re-enabling after a finished fade loads the scene at once.
			aValue += Time.deltaTime*time;
			Color color = this.renderer.material.color;
			color.a = aValue;
			this.renderer.material.color = color;
			yield return null;
		}
		AsyncOperation loading = Application.LoadLevelAsync("MainStage");
		yield return loading;
	}

	public virtual IEnumerator mushiMove (){
		while(this.mushiObj.transform.position.x  < 7) {
			Vector3 position = this.mushiObj.transform.position;
			// Moves 1.5 units per second along x and stops on the first frame that x reaches 7.
			position.x = this.mushiObj.transform.position.x + Time.deltaTime*1.5f;
			this.mushiObj.transform.position = position;
			yield return null;
		}
	}

	public virtual IEnumerator mushiMove2 (){
		while(this.mushiObj2.transform.position.x  <7) {
			Vector3 position = this.mushiObj2.transform.position;
			position.x = this.mushiObj2.transform.position.x + Time.deltaTime*1.5f;
			this.mushiObj2.transform.position = position;
			yield return null;
		}
	}

	public virtual void Main (){
	}
}
