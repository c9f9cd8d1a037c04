/*
 * Shows an icon after a 0.1 s delay, then each frame lowers its alpha and grows its x and z scale
 * from zero until it is fully transparent and destroys itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NeedIconEffect : MonoBehaviour {
	
	//パラメータ
	private float aValue = 1;
	private float aValue_timeWeight = 0.8f;
	private float size;
	private float size_timeWeight = 0.2f;
	
	//Start処理
	public IEnumerator Start () {
		//生成時にだけ先に表示されてしまうための処理
		yield return new WaitForSeconds(0.1f);
		renderer.enabled = true;
		StartCoroutine(Display());
	}
	//Start処理ここまで
	
	
	//表示
	public IEnumerator Display () {
		while(true){
			
			// Alpha falls by 0.8 per second, so from 1 the object is destroyed after about 1.25 s,
			// by which time size has reached about 0.25.
			if(aValue > 0)aValue -= Time.deltaTime*aValue_timeWeight;
			else if(aValue <= 0)Destroy(gameObject);
			
			if(size < 0.5f)size += Time.deltaTime*size_timeWeight;
			
			Color color = renderer.material.color;
			color.a = aValue;
			renderer.material.color = color;
			
			transform.localScale = new Vector3( size, 1 , size);
			
			yield return null;
		}
	}
	//End
	
	//環境設定
	public void Main () {
	}
}
