/*
 * Fades this object's material from opaque to fully transparent, starting 1.1 seconds after Start,
 * and then destroys the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BeginScene : MonoBehaviour {


	//フェードアウトの際に用いるα値
	private float	aValue;

	//一秒でフェードアウト
	private float	time;

	public BeginScene ()
	{
		aValue = 1;
		// time multiplies Time.deltaTime in Vanish, so at 1 the alpha falls from 1 to 0 in about
		// one second.
		time = 1;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Start () {

		Color calpha = renderer.material.color;
		calpha.a = 1;
		renderer.material.color = calpha;

		StartCoroutine (Vanish());
	}


	/// <summary>
	/// フェードアウト
	/// </summary>
	/// <returns></returns>
	public IEnumerator Vanish ()
	{

		//1.1秒後から開始
		yield return new WaitForSeconds(1.1f);
		
		//α値が0になるまで繰り返す
		while( aValue > 0 )
		{
			//α値を引いていく。
			aValue -= Time.deltaTime * time;
			
			//マテリアルにα値を戻す
			Color calpha = renderer.material.color;
			calpha.a = aValue;
			renderer.material.color = calpha;
			
			yield return null;
		}
		
		//黒カーテンを削除
		Destroy (gameObject);

	}

	public void Main () {
	
	}
}
