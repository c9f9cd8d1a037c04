/*
 * Removes anything that enters this object's trigger by destroying the whole game object of the
 * entering collider.
 */
using UnityEngine;


[System.Serializable]
public class ObjectDestroy : MonoBehaviour {

	//パラメータ
	public GameObject missIconParticleObj;
	public GameObject[] needIconObj;
	public Transform[] needIconPos;
	
	public Transform getEffectPos;
	public TextMesh scorePlusText;
	
	
	//当たり判定
	public void OnTriggerEnter(Collider other) {
		
		Destroy(other.gameObject);
		
	}

	//環境設定
	public void Main () {
	}
}
