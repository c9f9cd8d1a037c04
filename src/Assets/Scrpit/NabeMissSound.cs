/*
 * Plays a miss sound when something enters this trigger: the FMeet tag plays its clip at full
 * volume and any other tag plays the veg clip at 0.3, both scaled by GameSetting.SoundSetting().
 */
using UnityEngine;

[System.Serializable]
public class NabeMissSound : MonoBehaviour {
	
	public AudioClip nabeMissVegSound; 
	public AudioClip nabeMissMeetSound; 
	
	//トリガ処理
	public void OnTriggerEnter(Collider other) {
		string tag = other.gameObject.tag;
		if(tag == "FMeet")
			audio.PlayOneShot(nabeMissMeetSound,1.0f*GameSetting.SoundSetting());
		else
			audio.PlayOneShot(nabeMissVegSound,0.3f*GameSetting.SoundSetting());
	}
	
	//環境設定
	public void Main () {
	}
}
