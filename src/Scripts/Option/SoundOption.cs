/*
 * Keeps the BGM volume and a two-state label texture in step with GameSetting.SoundSetting,
 * applying it at Start and again in ChangeFlag.
 */
using UnityEngine;

[System.Serializable]
public class SoundOption : MonoBehaviour {

	public Renderer text_mat;
	public AudioSource mainBgm;
	private int soundflag;

	public SoundOption() {
	}

	public virtual void Start () {
		ChangeText();
	}

	public virtual void ChangeFlag () {
		Debug.Log("ChangeFlag");
		if(GameSetting.SoundSetting() == 1) {
			GameSetting.SoundSetting(1);
			mainBgm.volume = 0;
		}
		else {
			GameSetting.SoundSetting(0);
			mainBgm.volume = 1;
		}
		// ChangeText runs last, so its volume setting replaces the one just assigned, based on
		// SoundSetting's value after the call.
		ChangeText();
	}

	public virtual void ChangeText () {
		if(GameSetting.SoundSetting() == 1) {
			mainBgm.volume = 1;
			// A setting of 1 shows the upper half of the texture at full volume; any other value
			// shows offset zero and mutes.
			text_mat.sharedMaterial.mainTextureOffset = Vector2.up*0.5f;
		}
		else {
			mainBgm.volume = 0;
			text_mat.sharedMaterial.mainTextureOffset = Vector2.zero;
		}
	}

	public virtual void Main (){
	}
}
