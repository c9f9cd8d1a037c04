// difficultySelect
using System.Collections;
using UnityEngine;

public class DifficultySelect : MonoBehaviour {

	/// <summary>
	/// Index of the curry currently centred, 0 to 4; it picks the character texture, the number of
	/// red peppers, the arrows and the level written to GameSetting.GameLevel when one is chosen.
	/// </summary>
	private int curryNum;
	/// <summary>
	/// Horizontal distance between neighbouring curries: curry n is centred when curryObj sits at x
	/// = -currySpace*n, so level 2 puts it at -13.28.
	/// </summary>
	private float currySpace = 6.64f;
	public Transform curryObj;
	public GameObject charaObj;
	/// <summary>
	/// One texture offset per curry index 0 to 4, read by levelLabel with curryNum as the index.
	/// </summary>
	private Vector2[] charaTexPosition = { new Vector2(1, 0.625f), new Vector2(1, 0.75f), new Vector2(1, 0.875f), new Vector2(1, 1), new Vector2(1, 0.485f) };
	public GameObject startIconObj;
	/// <summary>
	/// Index 1 is the pressed look and index 0 the normal look; StartIconAnimation swaps them in
	/// that order.
	/// </summary>
	private Vector2[] startIconTexPosition = { new Vector2(0.5f, 1), new Vector2(1, 0.5f) };
	public GameObject rankingButtanObj;
	public GameObject rightArrowObj;
	public GameObject leftArrowObj;
	public GameObject fadeOutObj;
	public GameObject charaTutorialObj;
	public Transform spoonObj;
	private Vector2[] charaTutrialTexPosition = { new Vector2(0.87f, 0.24f), new Vector2(0.87f, 0.36f) };
	/// <summary>
	/// The first four entries are the unlocked looks of icons 0 to 3 and the last four their locked
	/// looks, so icon y uses entry y when unlocked and y+4 when locked.
	/// </summary>
	private Vector2[] curryIconTexPosotion = {
		new Vector2(0.5f, 0.247f), new Vector2(1, 0.247f), new Vector2(0.5f, 0.747f), new Vector2(1, 0.747f),
		new Vector2(0.5f, 0.497f), new Vector2(1, 0.497f), new Vector2(0.5f, 0.997f), new Vector2(1, 0.997f)
	};

	public GameObject[] redPepperObj;
	public GameObject[] curryIconObj;

	public GameObject tutorial1Obj;
	public GameObject tutorial2Obj;
	public GameObject tutorial3Obj;
	public GameObject tutorial4Obj;

	/// <summary>
	/// Input gate: true only while no slide or start animation runs, so InputUpdate ignores clicks
	/// and swipes until the running coroutine sets it back.
	/// </summary>
	private bool isCurry = true;

	//SE
	public AudioClip currySlidSound;
	public AudioClip curryStopSound;
	public AudioClip spoonStopSound;
	public AudioClip startButtonSound;

	public GameObject DestroyEffect;
	public GameObject MushiEki;

	public AudioClip mushiPushSound;

	public GameObject lockObj;

	private GoogleMobileAdsManager admobScript;
	/// <summary>
	/// Highest unlocked level, read from PlayerPrefs in Start; GetInt returns 0 when the key is
	/// absent, so only the first curry can be started then.
	/// </summary>
	private int openLevel;

	//raycast
	public RaycastHit hit;
	private GameObject matchObject;
	/// <summary>
	/// Set in Start to 512, a mask with only bit 9 set, so the raycasts only hit colliders on layer
	/// 9.
	/// </summary>
	private LayerMask maskLayer;

	public void Start () {

	//find
		if (GameObject.Find("GoogleMobileAdsManager") != null)
		admobScript = (GoogleMobileAdsManager)GameObject.Find("GoogleMobileAdsManager").GetComponent("GoogleMobileAdsManager");

	//raycast
			maskLayer = 512;

	//open level
			openLevel = PlayerPrefs.GetInt("openLevel");
			// Icons below openLevel get their unlocked texture; with openLevel 2, icons 0 and 1
			// use entries 0 and 1.
			for (int c = 0;c<openLevel;c++) {
			if (c<=3)
			curryIconObj[c].renderer.material.SetTextureOffset ("_MainTex", curryIconTexPosotion[c]);

			}

			// The remaining icons up to 3 get their locked texture: with openLevel 2, icons 2 and
			// 3 use entries 6 and 7.
			for (int y = openLevel;y<=3;y++) {
			curryIconObj[y].renderer.material.SetTextureOffset ("_MainTex", curryIconTexPosotion[y+4]);
			}

			// Both branches place the curry row at the stored level with no slide; they differ
			// only in whether icon 4 is shown.
			if(openLevel>=4) {
			curryIconObj[4].SetActiveRecursively(true);
			
			curryNum = GameSetting.GameLevel;
			Vector3 tempCurryPos = curryObj.transform.position;
			tempCurryPos.x = -currySpace*curryNum;
			curryObj.transform.position = tempCurryPos;
			}else{
			curryIconObj[4].SetActiveRecursively(false);
			curryNum = GameSetting.GameLevel;
			Vector3 tempCurryPos = curryObj.transform.position;
			tempCurryPos.x = -currySpace*curryNum;
			curryObj.transform.position = tempCurryPos;
			}

			if(openLevel>=4)
			lockObj.SetActive(false);


			// InputUpdate runs for the life of the scene, and levelLabel must follow the position
			// set above so the arrows and peppers match curryNum.
			StartCoroutine(InputUpdate());
			levelLabel();
			if(admobScript != null)
			admobScript.DisplyBanner();
	}

	public IEnumerator StartIconAnimation() {

			startIconObj.renderer.material.SetTextureOffset ("_MainTex", startIconTexPosition[1]);
			yield return new WaitForSeconds(0.05f);
			startIconObj.renderer.material.SetTextureOffset ("_MainTex", startIconTexPosition[0]);
			audio.PlayOneShot(startButtonSound,0.4f*GameSetting.SoundSetting());
			yield return new WaitForSeconds(0.3f);
			// Six steps of 0.9 push the spoon 5.4 units along its local z axis.
			for (int v=0;v<6;v++) {
			spoonObj.Translate(0,0,0.9f);
			yield return new WaitForSeconds(0.01f);
			}
			audio.PlayOneShot(spoonStopSound,0.4f*GameSetting.SoundSetting());
			yield return new WaitForSeconds(1.0f);
			
				// A tutorial is shown for 3 seconds only when the chosen curry is the newest
				// unlocked one and its index is 0 to 3.
				if (curryNum == openLevel) {
					switch (curryNum) {
					case 0:
						tutorial1Obj.SetActiveRecursively(true);
						yield return new WaitForSeconds(3);
						break;
					case 1:
						tutorial2Obj.SetActiveRecursively(true);
						yield return new WaitForSeconds(3);
						break;
					case 2:
						tutorial3Obj.SetActiveRecursively(true);
						yield return new WaitForSeconds(3);
						break;
					case 3:
						tutorial4Obj.SetActiveRecursively(true);
						yield return new WaitForSeconds(3);
						break;
					default:
						break;
					}
				}
			
			// The coroutine ends here, and isCurry stays false, so the screen accepts no further
			// input.
			fadeOutObj.SetActiveRecursively(true);
	}


	/// <summary>
	/// Polls input once per frame. A click is handled on press, except the Curry1 tag, which is
	/// handled on release, and touch swipes are read in the same frame.
	/// </summary>
	public IEnumerator InputUpdate() {
		
		while(true) {

			if (isCurry) {
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

					if(Input.GetMouseButtonDown(0)) {
						
						// Only the first collider on layer 9 within 10 units of the camera is
						// tested; hit is a shared field that later branches read.
						if (Physics.Raycast (ray, out hit, 10, maskLayer)) {
							Debug.DrawLine (ray.origin, hit.point);

						
							if(!matchObject) {
								if (hit.transform.gameObject.tag =="Stage1" ) {

									// A locked curry (index above openLevel) ignores the press.
									if (curryNum <= openLevel) {
									GameSetting.GameLevel = curryNum;
									isCurry = false;
									StartCoroutine(StartIconAnimation());
									}
								}

								else if (hit.transform.gameObject.tag =="LeftArrow") {
									if(curryNum > 0) {
									isCurry = false;
									StartCoroutine(moveCurryRight());
									}
								}

								else if (hit.transform.gameObject.tag =="RightArrow") {
									// The right arrow is limited by the last index 4, while a
									// swipe is limited by openLevel; levelLabel hides the right
									// arrow at openLevel.
									if(curryNum < 4) {
									StartCoroutine(moveCurryLeft());
									isCurry = false;
									}
								}

								else if (hit.transform.gameObject.tag =="Ranking") {
									// The ranking button responds only once level 4 is unlocked,
									// and it plays the same squash effect as a Mushi before
									// loading.
									if(openLevel >= 4) {
										matchObject = hit.transform.gameObject;
										GameObject effectObject = (GameObject)Instantiate(DestroyEffect, matchObject.transform.position, Quaternion.identity);
		
									Destroy(matchObject);
									//Se
									audio.PlayOneShot(mushiPushSound,0.7f*GameSetting.SoundSetting());

									GameObject splashObject = (GameObject)Instantiate(MushiEki, matchObject.transform.position, Quaternion.Euler(0,Random.Range(0,359),0));
									splashObject.transform.localScale = new Vector3(0.3f,1,0.3f);

									Destroy(effectObject,2);
									matchObject = null;
									// The wait lets the effect and sound play before the scene
									// load starts; polling pauses for those 0.5 seconds.
									yield return new WaitForSeconds(0.5f);
									GameSetting.GameLevel = curryNum;
									Application.LoadLevelAsync("Ranking");
									}
								}

								else if (hit.transform.gameObject.tag =="Mushi") {
										matchObject = hit.transform.gameObject;
										GameObject effectObject = (GameObject)Instantiate(DestroyEffect, matchObject.transform.position, Quaternion.identity);
		
									Destroy(matchObject);
									//Se
									audio.PlayOneShot(mushiPushSound,0.7f*GameSetting.SoundSetting());
									GameObject splashObject = (GameObject)Instantiate(MushiEki, matchObject.transform.position, Quaternion.Euler(0,Random.Range(0,359),0));
									splashObject.transform.localScale = new Vector3(0.3f,1,0.3f);

									Destroy(effectObject,2);
									matchObject = null;
									yield return new WaitForSeconds(0.5f);
									GameSetting.GameLevel = curryNum;
									Application.LoadLevelAsync("Tutorial");
								}

								else if (hit.transform.gameObject.tag =="Home") {
							// The banner is hidden here because Start shows it when this screen
							// opens.
							if(admobScript != null)
							admobScript.HideBanner();

							Application.LoadLevel("TopMenu");
							}
						
							}
						}
					}
					
					else if (Input.GetMouseButtonUp(0)) {
						if (Physics.Raycast (ray, out hit, 10, maskLayer)) {
							if (hit.transform.gameObject.tag =="Curry1" ) {

								if (curryNum <= openLevel) {
								GameSetting.GameLevel = curryNum;
								isCurry = false;
								StartCoroutine(StartIconAnimation());
								}
							}
						}
					}
					for (int i=0; i<Input.touchCount;i++) {
						Touch touch = Input.GetTouch(i);
						if (touch.phase == TouchPhase.Moved) {

							// A finger moving more than 20 pixels right in one frame slides to the
							// previous curry, and more than 20 left slides to the next unlocked
							// one.
							if(touch.deltaPosition.x > 20) {
								if (isCurry && curryNum > 0) {
								isCurry = false;
								StartCoroutine(moveCurryRight());
								}
							} else if (touch.deltaPosition.x < -20) {
								if (isCurry && curryNum < openLevel) {
								StartCoroutine(moveCurryLeft());
								isCurry = false;
								}
							}
						}
					
					}

			}
			yield return null;
	}}


	//curryMove
	public IEnumerator moveCurryLeft() {
			// Eases the row toward the next curry's x by moving 5*deltaTime of the remaining gap
			// each frame: from 0 toward -6.64 at deltaTime 0.02 the first step is 0.664.
			audio.PlayOneShot(currySlidSound,GameSetting.SoundSetting());
			while(curryObj.transform.position.x > -currySpace*(curryNum+1)+0.02f){
			Vector3 tempPos = curryObj.transform.position;
			tempPos.x -= (currySpace*(curryNum+1)+tempPos.x)*Time.deltaTime*5;
			curryObj.transform.position = tempPos;
				// The slide ends once x is within 0.1 of the target, before the 0.02 margin of the
				// while condition, so x is left just short of the exact spot.
				if (curryObj.transform.position.x <= -currySpace*(curryNum+1)+0.1f) {
				curryNum+=1;
				levelLabel();
				audio.PlayOneShot(curryStopSound,0.5f*GameSetting.SoundSetting());
				isCurry = true;
				break;
				}
			yield return null;
			}
	}

	public IEnumerator moveCurryRight() {
			audio.PlayOneShot(currySlidSound,GameSetting.SoundSetting());
			while(curryObj.transform.position.x < -currySpace*(curryNum-1)-0.02f){
			Vector3 tempPos = curryObj.transform.position;
			// Same easing toward the previous curry: the remaining gap is (-x) -
			// currySpace*(curryNum-1), which is positive while x is left of the target.
			tempPos.x += ((-tempPos.x)-currySpace*(curryNum-1))*Time.deltaTime*5;
			curryObj.transform.position = tempPos;
				if (curryObj.transform.position.x >= -currySpace*(curryNum-1)-0.1f) {
				curryNum-=1;
				levelLabel();
				audio.PlayOneShot(curryStopSound,0.5f*GameSetting.SoundSetting());
				isCurry = true;
				break;
				}
			yield return null;
			}
	}




	//curryLevel
	 public void levelLabel(){
		// curryNum must be 0 to 4 here, because every array read below is indexed by it.
		charaObj.renderer.material.SetTextureOffset ("_MainTex", charaTexPosition[curryNum]);
		
		// Peppers 0 to curryNum are shown and the rest up to 4 are hidden, so level 2 shows three
		// peppers.
		for (int c = 0; c<=curryNum; c++) {
			redPepperObj[c].SetActiveRecursively(true);
			}
		for (int i = curryNum+1; i <= 4; i++) {
			redPepperObj[i].SetActiveRecursively(false);
			}
		charaTutorialObj.renderer.material.SetTextureOffset ("_MainTex", charaTutrialTexPosition[0]);
		
		// The left arrow is hidden on the first curry and the right arrow on the last unlocked
		// one; with openLevel 0 both are hidden.
		if (curryNum == 0) {
			leftArrowObj.active = false;
		if(curryNum == openLevel) 
			rightArrowObj.active = false;
		else
			rightArrowObj.active = true;
		}
		else if (curryNum == openLevel) {
			rightArrowObj.active = false;
			leftArrowObj.active = true;
		} 
		else {
			leftArrowObj.active = true;
			rightArrowObj.active =true;
		}
	}
}
