/*
 * Spawns falling items, bugs and mushroom storms above this object with coroutines tuned by
 * GameSetting.GameLevel. Start fills the static per-level tables and starts more kinds of spawner
 * as the level rises. Each spawner loop waits while the static isFallObject flag is false; Start
 * clears it and FallObject_Stop clears it. The static tables and flags can be read and changed
 * from other scripts as well.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

//バナナをはじめとしたアイテムの制御をします
//ゲームは難易度が上がる毎に個数が増えて時間が減ります
//なるべく汎用性が高くなるようにオブジェクトを配列に
//ブーリアンでそれぞれのオブジェクトの生成を管理
[System.Serializable]
public class FallObjectControl : MonoBehaviour {

	public Transform[] fallVegsObj;		//生成するオブジェクト
	[System.NonSerialized]
	public static float[] fallVegsMinWaitTime;		//生成される時間の制御で使用する乱数の最小値
	[System.NonSerialized]
	public static float[] fallVegsMaxWaitTime;		//生成される時間の制御で使用する乱数の最大値
	[System.NonSerialized]
	public static UnityScript.Lang.Array isFallVegsObj = new UnityScript.Lang.Array (4);	//オブジェクトの生成判定

	public Transform[] fallKinokoObj;	//キノコプレハブで使われる
	public Transform[] fallMushiObj;		//虫プレハブに使用
	[System.NonSerialized]
	public static float[] fallMushiMinWaitTime;		//生成される時間の制御で使用する乱数の最小値
	[System.NonSerialized]
	public static float[] fallMushiMaxWaitTime;		//生成される時間の制御で使用する乱数の最大値
	[System.NonSerialized]
	public static float[] waitTimeMin;	//虫が停止する時間の乱数の最小値
	[System.NonSerialized]
	public static float[] waitTimeMax;	//虫が停止する時間の乱数の最大値
	[System.NonSerialized]
	public static float[] moveSpeedMin;		//虫が動く速度の乱数の最小値
	[System.NonSerialized]
	public static float[] moveSpeedMax;		//虫が動く速度の乱数の最大値

	public Transform[] kinokoF_point;	//キノコテンペストの生成位置
	public Transform kinokoF;	//キノコテンペストのオブジェクト
	public Transform kinokoF_Mozya;		//もじゃもじゃキノコが降り注いだ後のキノコテンペストのオブジェクト
	public Transform mozyaObj;
	private Vector3 mozyaPosition = new Vector3(0.65f,0.59f,5.34f);//もじゃもじゃキノコの生成位置
	[System.NonSerialized]
	public static bool isFallObject;	//全てのオブジェクトの生成判定

	public void Start () {
		isFallObject = false;

		// Every tuning array has five entries indexed by GameLevel, so they cover levels 0 to 4.
		isFallVegsObj = new UnityScript.Lang.Array (new object[]{ true, true, true, true });

		//乱数の設定
		fallVegsMinWaitTime = new float[]{ 0.3f, 0.5f, 0.8f, 1.0f, 1.3f };
		fallVegsMaxWaitTime = new float[]{ 1.0f, 1.5f, 2.0f, 2.5f, 3.0f };

		fallMushiMinWaitTime = new float[]{ 5, 4, 3, 2, 2 };
		fallMushiMaxWaitTime = new float[]{ 5, 5, 5, 5, 5 };

		waitTimeMin = new float[]{ 2, 2, 2, 2, 2 };
		waitTimeMax = new float[]{ 4, 4, 4, 4, 4 };
		moveSpeedMin = new float[]{ 0.5f, 0.5f, 0.5f, 0.5f, 0.5f };
		moveSpeedMax = new float[]{ 1.0f, 1.0f, 1.0f, 1.0f, 1.0f };

		//1 バナナが落ちてくる
		//2 肉が落ちてくる
		//3 にんじんが落ちてくる

		//バナナにんじんを生成する
		for (int i = 0; i <= GameSetting.GameLevel; i++) {
			if (i >= 4) {
				break;

			}
			StartCoroutine (FallVegsObj_Start (fallVegsObj [i],i));
		}

		//虫を生成する
		if (GameSetting.GameLevel > 0) {
			for (int i = 0;i<fallMushiObj.Length;i++)
				StartCoroutine (FallMushiObj_Start (fallMushiObj [i]));
		}

		//キノコテンペストの生成を管理する
		if (GameSetting.GameLevel > 1) {
			StartCoroutine (KinokoFuzinControl ());
		}

	}

	//キノコテンペストを生成する処理
	public IEnumerator KinokoFuzinControl () {
		int fuzinSelect = 0;
		
		while (true) {
			if (isFallObject) {
				// Yields on each storm coroutine so that the next storm only starts after the
				// current one and its cooldown have both finished.
				float waitTime = Random.Range (15.0f, 10.0f);
				yield return new WaitForSeconds (waitTime);
				
				//テンペストの種類選択
				if (GameSetting.GameLevel >= 3) {
					// The integer overload excludes its maximum, so this picks 0 or 1; below level
					// 3 only the normal storm runs.
					fuzinSelect = Random.Range (0, 2);
				}
			

				switch (fuzinSelect) {
				case 0:
					yield return StartCoroutine (FuzinNormal ());
					// Cooldown after a normal storm; a mozya storm gets 30 seconds instead.
					yield return new WaitForSeconds (10);
					break;
				case 1:
					yield return StartCoroutine (FuzinMozya ());
					yield return new WaitForSeconds (30);
				break;
				}
			}
			yield return null;
		}
	}


	//通常のキノコテンペストの処理
	public IEnumerator FuzinNormal () {
		int kinokoNum = 0;
		// Picks index 0, 1 or 2, so kinokoF_point needs at least three entries.
		int kinokoP_Num = Random.Range (0, 3);
		Instantiate (kinokoF, kinokoF_point [kinokoP_Num].transform.position, kinokoF_point [kinokoP_Num].transform.rotation);
		yield return new WaitForSeconds (5.0f);

		
		if (GameSetting.GameLevel <= 3) {
			// Level 2 gives four mushrooms and level 3 gives five; above that the count comes from
			// GameControl.timeCount.
			kinokoNum = GameSetting.GameLevel + 2;
		}	else {
			kinokoNum = GameControl.timeCount;
		}
		
		
		for(int i = 0;kinokoNum > i;i++) {
			float addXPos =Random.Range(-2f,2.0f);
			Vector3 spawnPos = transform.position + new Vector3(addXPos,0,0);
			// Drops each mushroom at a random x offset of up to 2 units from this object with a
			// random yaw, half a second apart.
			Instantiate(fallKinokoObj[0],spawnPos, Quaternion.Euler(0,Random.Range(0,359),0));
			yield return new WaitForSeconds(0.5f);
		}
	}

	//もじゃもじゃキノコの処理
	public IEnumerator FuzinMozya () {
		int kinokoP_Num = Random.Range (0, 3);
		Instantiate (kinokoF_Mozya, kinokoF_point [kinokoP_Num].transform.position, kinokoF_point [kinokoP_Num].transform.rotation);
		yield return new WaitForSeconds (5.0f);
		
		// Raises TouchObjectAction's mozya flag before the mozya object is spawned at the fixed
		// mozyaPosition.
		TouchObjectAction.isMozyaTouch = true;
		Instantiate (mozyaObj, mozyaPosition, Quaternion.identity);
	}

	//バナナなどの処理
	public IEnumerator FallVegsObj_Start (Transform fObj,int fObjNum) {
		float vegsCreateTime = 0;

		while (true) {
			if (isFallObject) {
				// The wait range comes from the current level's row, so for example level 0 waits
				// between 0.3 and 1.0 seconds.
				vegsCreateTime = Random.Range (fallVegsMinWaitTime [GameSetting.GameLevel], 
					fallVegsMaxWaitTime [GameSetting.GameLevel]);

				yield return new WaitForSeconds (vegsCreateTime);

				// The flag is checked after the wait, so clearing it stops at most one pending
				// spawn.
				if (!(bool)isFallVegsObj [fObjNum]) break;

				float addXPos = Random.Range (-2f, 2.0f);
				Vector3 spawnPos = transform.position + new Vector3 (addXPos, 0, 0);
				Instantiate (fObj, spawnPos, Quaternion.Euler (0, Random.Range (0, 359), 0));
				

			}
			yield return null;
		}
	}

	//虫処理
	public IEnumerator FallMushiObj_Start (Transform fObj) {
		float mushiCreateTime = 0;
		
		while (true) {
			if (isFallObject) {
				mushiCreateTime = Random.Range (fallMushiMinWaitTime [GameSetting.GameLevel], 
					fallMushiMaxWaitTime [GameSetting.GameLevel]);
				
				yield return new WaitForSeconds (mushiCreateTime);
				
				float addXPos = Random.Range (-2.0f, 2.0f);
				// Bugs spawn 0.35 below this object and take its rotation rather than a random
				// yaw.
				Vector3 spawnPos = transform.position + new Vector3 (addXPos, -0.35f, 0);
				
				Instantiate (fObj, spawnPos, transform.rotation);
			}
			yield return null;
		}
	}

	//ボムのアニメーションが終わったら野菜を生成するよに変更するとき利用
	public void FallObject_Stop () {
		isFallObject = false;
	}

}
