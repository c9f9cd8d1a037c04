/*
 * Turns clicks or touches into game actions. Main loops once per frame. On a left click it casts a
 * ray from the main camera, and on a hit it starts Match, which acts on the tag of the hit object.
 * Those actions include pausing, resuming, loading a scene, or destroying a bug or a Mozya with
 * effects and sounds. Pause state is shared through Time.timeScale and static fields on
 * PlayerControl and GameControl. Escape, Menu and application pause all go through StartPause.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TouchObjectAction : MonoBehaviour {

	private GameObject					matchObject;						//一時保存おしりくん

	public GameObject					DestroyEffect;						//エフェクト
	public GameObject 					MushiEki;							//虫の液体飛び出し

	public GameObject 					MozyaEki;							//モズの液体飛び出し

	public RaycastHit 					hit;								//タッチ判定

	private LayerMask					maskLayer;							//タッチレイヤー制限

	private bool 						isPause;							//ポーズ用

	public AudioClip 					mushiPushSound;						//虫の破裂音
	public AudioClip 					mushiMissSound;						//虫を触ったときの音

	public AudioClip 					mozyaTouchSound;					//モズを触った音
	public AudioClip 					mozyaDieSound;						//モズを殺せた時の音

	[System.NonSerialized]
	static public int 					mozyaTouchCount;					//モズを叩いた数
	[System.NonSerialized]
	static public bool					isMozyaTouch;						//モズを連続で叩けなくさせる為の宣言

	public GameObject 					pauseObj;							//ポーズ用オブジェクト

	/// <summary>
	/// 初期化
	/// </summary>
	public void Start () {
		// Only bit 9 is set, so the raycast in Main hits colliders on layer 9 only.
		maskLayer = 1 << 9;

		isPause = false;													//タッチ出来る状態にする

		//モズのHp
		mozyaTouchCount = 13;
		isMozyaTouch = true;
	}

	/// <summary>
	/// ポーズ修正
	/// </summary>
	/// <param name="pauseStatus">Pause status.</param>
	public void OnApplicationPause (bool pauseStatus)
	{
		//ポーズ状態ならポーズする
		if( pauseStatus )
		{
			StartPause ();
		}
	}

	/// <summary>
	/// ポーズ中
	/// </summary>
	public void StartPause ()
	{
		//ポーズボタンか何か押した時の挙動
		if( isPause == false && GameControl.isGameClear == false && GameControl.isGameOver == false)
		{
			
			isPause = true;
			// A time scale of 0 freezes scaled time. Continue, BackToMenu and Retry set it back to
			// 1.
			Time.timeScale = 0;
			PlayerControl.accWeight = 0;
			pauseObj.SetActiveRecursively (true);
		} 

	}

	/// <summary>
	///  タッチ・クリック時の挙動
	/// </summary>
	/// <returns>The match.</returns>
	public IEnumerator Match ()
	{
		//ポメクラまたはシーン遷移にさせない挙動
		if( hit.transform.gameObject.tag == "Time" )
			StartPause ();
		else if( hit.transform.gameObject.tag == "NabeSurprise" )
			PlayerControl.isNabeSurprise = true;
		else if( hit.transform.gameObject.tag == "Continue" )
		{
			// Continue reverses each step of StartPause, giving accWeight the value 0.3.
			isPause = false;
			Time.timeScale = 1f;
			PlayerControl.accWeight = 0.3f;
			pauseObj.SetActiveRecursively (false);
		} 
		else if( hit.transform.gameObject.tag == "BackToMenu" )
		{
			// Time scale is restored before loading so that the next scene does not start frozen.
			Time.timeScale = 1f;
			Application.LoadLevelAsync( "DifficultySelect" );
		}
		else if( hit.transform.gameObject.tag == "Retry" )
		{
			Time.timeScale = 1f;
			Application.LoadLevelAsync( "MainStage" );
		}

		//モズに接触したらカウント減らす
		if( hit.transform.gameObject.tag == "Mozya" && PlayerControl.nabePause == false && isPause == false)
		{
			if( isMozyaTouch )
			{
				// Starting from 13, the thirteenth touch brings the count to 0, which destroys the
				// object.
				mozyaTouchCount--;
				//モズ触ったときの音
				audio.PlayOneShot (mozyaTouchSound, 0.5f * GameSetting.SoundSetting ());

				//モズのHpが０ならエフェクトをかけて消す
				if( mozyaTouchCount <= 0 )
				{
					// While matchObject is set, Main starts no new Match, until it is cleared
					// after the 0.1 second wait.
					matchObject = hit.transform.gameObject;
					
					GameObject effectObject = (GameObject)Instantiate (this.DestroyEffect, matchObject.transform.position, Quaternion.identity);
					
					Destroy (matchObject);
					
					//モズ殺したときの音
					audio.PlayOneShot (mozyaDieSound, 0.7f * GameSetting.SoundSetting ());
					
					//モズの液体飛び出し演出
					Instantiate (this.MozyaEki, matchObject.transform.position, 
					            Quaternion.Euler (0, Random.Range (0, 359), 0));
					
					// サウンドの長さだけ停止
					yield return new WaitForSeconds (0.1f);
					
					// The hit effect is removed two seconds later.
					Destroy (effectObject, 2.0f);
					
					matchObject = null;

					//モズのHp戻しとかね
					//モズVectorの削除はGameControlで行う
					//モズ出現数減らしたい人はmatchModeに記入
					mozyaTouchCount = 13;
				}
				
			}

		} 
		else if( hit.transform.gameObject.tag == "FGoki" && isPause == false)//虫に当たったら液体とその場所にエフェクト
		{
			// While nabePause is set, a bug touch only plays the miss sound and destroys nothing.
			if( PlayerControl.nabePause == false )
			{
				//保存
				matchObject = hit.transform.gameObject;
				
				GameObject effectObject = (GameObject)Instantiate (this.DestroyEffect, matchObject.transform.position, Quaternion.identity);
				
				Destroy (matchObject);
				
				//虫をハンマーで叩いたときの音
				audio.PlayOneShot (mushiPushSound, 0.7f * GameSetting.SoundSetting ());
				
				//虫液体演出
				Instantiate (this.MushiEki, matchObject.transform.position, 
				            Quaternion.Euler (0, Random.Range (0, 359), 0));
				
				// サウンドの長さだけ停止
				yield return new WaitForSeconds (0.1f);
				
				Destroy (effectObject, 2.0f);
				//保存値の削除
				matchObject = null;
				
			}//虫当りのサウンド
			else
			{
				//虫当たった時にポメが消える前に空振った音を出さない為のもの
				audio.PlayOneShot (mushiMissSound, 0.5f * GameSetting.SoundSetting ());
			}
		}
		
		yield return null;
		
	}//処理終わり

	/// <summary>
	/// タッチとシーン遷移
	/// </summary>
	/// <returns>The main.</returns>
	public IEnumerator Main () {
		while(true)
		{
			//第1カメラからのレイを飛ばす
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			//タッチ入力もしくは左クリックを受けたなら
			if( Input.GetMouseButtonDown(0))
			{

				//レイの当たったオブジェクトがあったら
				if( Physics.Raycast( ray, out hit, 10, maskLayer))
				{
					Debug.DrawLine( ray.origin, hit.point );

					// Unity's implicit bool conversion is true for a null or destroyed object, so
					// no Match is in progress here.
					if(matchObject == false)
					{
						StartCoroutine ( Match () );
					}


				}
			}

			//ポーズ（esc・メニューキー押下）
			if( Input.GetKeyDown(KeyCode.Escape) || 
			   Input.GetKeyDown( KeyCode.Menu ))
			{
				StartPause ();
			} 

			// Waits one frame before polling input again.
			yield return null;
		}

	}





}
