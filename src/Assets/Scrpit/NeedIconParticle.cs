/*
 * After a 0.1 s delay, tints the first four color-animation keys of the particle animator with
 * pColor and sets this object to be destroyed time seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NeedIconParticle : MonoBehaviour {

	//パラメータ
	public float time = 0.6f;
	public Color pColor;
	
	//Start処理
	public IEnumerator Start () {
		//生成時にだけ先に表示されてしまうための処理
		yield return new WaitForSeconds(0.1f);
		ParticleAnimator particleAnimator = (ParticleAnimator)GetComponent(typeof(ParticleAnimator));
		Color[] modifiedColors = particleAnimator.colorAnimation;
		// colorAnimation must hold at least four entries.
		modifiedColors[0] = pColor;
		modifiedColors[1] = pColor;
		modifiedColors[2] = pColor;
		modifiedColors[3] = pColor;
		particleAnimator.colorAnimation = modifiedColors;
		
		// The lifetime is counted from after the delay, so the object lasts about time + 0.1 s in
		// all.
		Destroy(gameObject, time);
	}
	//Start処理ここまで
	
	//環境設定
	public void Main () {
	}
}
