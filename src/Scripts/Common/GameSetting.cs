/*
 * Keeps the selected level, the sound setting and a ten-entry ranking in static fields backed by
 * PlayerPrefs. It stays alive across scene loads, and only the first instance to wake up loads the
 * saved values.
 */
using UnityEngine;

//シーンを跨いでもオブジェクトを残す

[System.Serializable]
public class GameSetting : MonoBehaviour {

	[System.NonSerialized]
	public static int GameLevel;//選択したゲームの難易度
	[System.NonSerialized]
	private static int soundsetting;//サウンドの状態
	[System.NonSerialized]
	public static int[] nabezizi_Ranking = new int[10];//なべじじのランキング

	//サウンドの状態を取得
	public static int SoundSetting(){
		// Returns the stored value flipped: 0 gives 1, and any other value gives 0.
		if (soundsetting == 0) {
			return 1;
		} else {
			return 0;
		}
	}

	//サウンドの状態を設定
	public static void SoundSetting(int value){
		soundsetting = value;
		Debug.Log (soundsetting);

		//設定を保存する
		PlayerPrefs.SetInt ("SoundSetting", soundsetting);
	}


	public void Awake(){
		// Destroy(this) removes only this duplicate component, not its GameObject, and returning
		// skips reloading the saved values.
		if (instance) {
			Destroy (this);
			return;
		}
		
		// PlayerPrefs.GetInt returns 0 for keys that were never saved, so a first run starts at
		// level 0 with zeroed rankings.
		GameLevel = PlayerPrefs.GetInt ("SelectLevel");
		instance = this;
		SoundSetting(PlayerPrefs.GetInt ("SoundSetting"));
		nabezizi_Ranking [0] = PlayerPrefs.GetInt ("Nabezizi_Rank1");
		nabezizi_Ranking [1] = PlayerPrefs.GetInt ("Nabezizi_Rank2");
		nabezizi_Ranking [2] = PlayerPrefs.GetInt ("Nabezizi_Rank3");
		nabezizi_Ranking [3] = PlayerPrefs.GetInt ("Nabezizi_Rank4");
		nabezizi_Ranking [4] = PlayerPrefs.GetInt ("Nabezizi_Rank5");
		nabezizi_Ranking [5] = PlayerPrefs.GetInt ("Nabezizi_Rank6");
		nabezizi_Ranking [6] = PlayerPrefs.GetInt ("Nabezizi_Rank7");
		nabezizi_Ranking [7] = PlayerPrefs.GetInt ("Nabezizi_Rank8");
		nabezizi_Ranking [8] = PlayerPrefs.GetInt ("Nabezizi_Rank9");
		nabezizi_Ranking [9] = PlayerPrefs.GetInt ("Nabezizi_Rank10");
	}

	public void Start () {
		//DeployGate Init
		DeployGateSDK.Install ();
		// Keeps the device screen from dimming or sleeping while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//シーンを跨いでも消さない
		DontDestroyOnLoad (gameObject);
	}

	
	/// <summary>
	/// Only the level is saved here; the sound setting is saved each time it is set.
	/// </summary>
	public void OnApplicationQuit(){
		//設定を保存する
		PlayerPrefs.SetInt ("SelectLevel", GameLevel);
	}
	
	
	[System.NonSerialized]
	private static GameSetting instance;

	
	
}
