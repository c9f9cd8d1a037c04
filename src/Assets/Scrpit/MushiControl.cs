/*
 * Drives a creature along a random route of tagged waypoints and then toward the player. Start
 * finds the waypoints and the player, picks a first A point and starts two endless coroutines.
 * AnimationWalk flips sprite frames while isWalk is set. Lockon calls TargetChange every frame to
 * move the route on, then alternates timed bursts of forward movement, steered by
 * RotateTowardsPosition, with random pauses. Reaching a B or C point starts Zoom, which widens the
 * flat sprite. Lockon writes characterRigid, which only Main assigns.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MushiControl : MonoBehaviour {

	private float moveSpeed; //速度
	private float rotateSpeed; //カーブ速度
	private bool isWalk; //アニメーション判別
	public GameObject[] targetA; //Ａターゲット
	public GameObject[] targetB; //Ｂターゲット
	public Transform targetC; //Ｃターゲット
	public Transform playerPosition; //プレイヤーターゲット
	private Transform target; //ターゲット
	public int targetNumber; //turgetAとB内から選ぶ判別番号
	
	private Vector2[] MushiTexPosition = new Vector2[3]{new Vector2(0f,0.5f),
														new Vector2(0.25f,0.5f),
														new Vector2(0f,0.75f)};//テクスチャオフセット
	
	private Rigidbody characterRigid;//剛体
	private float stopCount; //動ける時間
	private int LimitCount = 2; //動ける時間最大値
	
	public void Start () {
		//tag検索
		playerPosition = GameObject.FindWithTag("Player").transform;
		targetA = GameObject.FindGameObjectsWithTag("T_pointA");
		targetB = GameObject.FindGameObjectsWithTag("T_pointB");
		targetC = GameObject.FindWithTag("T_pointC").transform;
		
		// Integer Random.Range excludes the top value, so targetNumber is 0, 1 or 2, and at least
		// three A and three B points must exist.
		targetNumber = Random.Range(0 , 3);
		// The creature starts flat in y; Zoom later widens x and z but keeps y at 0.01.
		transform.localScale = new Vector3(1f, 0.01f, 1f);
		moveSpeed = Random.Range(FallObjectControl.moveSpeedMin[GameSetting.GameLevel] , FallObjectControl.moveSpeedMax[GameSetting.GameLevel]);
			
		rotateSpeed = Random.Range(200 , 150);
		StartCoroutine(AnimationWalk());

		// target must be set before Lockon starts, because the coroutine runs to its first yield
		// at once and TargetChange reads target.position.
		if(!target)target = targetA[targetNumber].transform;
        StartCoroutine(Lockon());
	}
	
	//コルーチン：アニメーション
	public  IEnumerator AnimationWalk () {
		while (true)
		{
			if(isWalk)
			{
				gameObject.renderer.material.SetTextureOffset("_MainTex", MushiTexPosition[0]);
				// Frame time shrinks as speed grows: a moveSpeed of 1 gives 0.25 - 0.1 = 0.15 s
				// per frame.
				yield return new WaitForSeconds(0.25f - moveSpeed / 10);
				gameObject.renderer.material.SetTextureOffset("_MainTex", MushiTexPosition[2]);
				yield return new WaitForSeconds(0.05f);
				gameObject.renderer.material.SetTextureOffset("_MainTex", MushiTexPosition[1]);
				yield return new WaitForSeconds(0.25f - moveSpeed / 10);
			}
		yield return null;
		}
	}//End
	
	//環境設定
	public void Main () {
		characterRigid = (Rigidbody) GetComponent(typeof(Rigidbody));
	}
	
	public void TargetChange(){
		float dist;
		dist =  (target.position - transform.position).sqrMagnitude;
		
		// The squared distance is compared, so the target switches once the creature is within
		// about 0.71 units of it.
		if(dist >= 0.5f)return;
		{
			// Once the target is the player, whose tag matches none of these branches, the target
			// stops changing.
			if( target.tag == "T_pointA")
				{
					int x;
					// Half the time the creature moves on to the B point with the same index;
					// otherwise it picks another A point, which may be the same one.
					x = Random.Range(0 , 2);//１又は０のみ
					if(x == 1){
						target = targetB[targetNumber].transform;
						StartCoroutine(this.Zoom(1.1f));
					}
					else
					{
						targetNumber = Random.Range(0 , 3);
						target = targetA[targetNumber].transform;
					}
				}
			
			else if ( target.tag == "T_pointB")
				{
					int y;
					// From a B point, y 1 picks another B point, and y 2 heads for the C point,
					// lifts the creature 0.05 and widens it to 1.2.
					y = Random.Range(1 , 3);//1又は2のみ
					if( y == 0) target = targetA[targetNumber].transform;
					else if( y == 1) {
						targetNumber = Random.Range(0 , 3);
						target = targetB[targetNumber].transform;
					}
					else {
						target = GameObject.FindWithTag("T_pointC").transform;
						target = targetC;
						transform.Translate(0f,0.05f,0f);
						StartCoroutine(this.Zoom(1.2f));
					}
				}
				
			else if ( target.tag == "T_pointC") target = playerPosition;

		}
	}
	
	public IEnumerator Zoom(float maxSize) {
		// Lerp only approaches maxSize, so the loop stops once x is within 0.01 of it; at 60 fps
		// each frame closes about 0.8% of the remaining gap.
		while ( transform.localScale.x <= maxSize - 0.01f )  
		{
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(maxSize, 0.01f, maxSize), Time.deltaTime * 0.5f);
		yield return null;
		}
		                                         
	}
	
	//角度修正
	public float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed) {
        //目的地の方向
        Vector3 relative = transform.InverseTransformPoint(targetPos);
        //目的地のアークタンジェント角度
        float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
        //回転速度
        float maxRotate = rotateSpeed * Time.deltaTime;
        //回転
        float finalAngle = Mathf.Clamp(angle, -maxRotate, maxRotate);
        // The turn is capped at rotateSpeed times deltaTime degrees, but the full angle is
        // returned: for a target 90° to the right, rotateSpeed 150 and deltaTime 0.02, it turns 3°
        // and returns 90.
        transform.Rotate(0f, finalAngle, 0f);
   
        //アークタンジェント角度を返す
        return angle;
    }//End
	
	 //コルーチン
    public IEnumerator Lockon() {
		float angle = 0;
		Vector3 direction = Vector3.zero;
		
    	while (true) {
    		TargetChange(); //ターゲット変更
			//一定時間は追いかける
	        if(stopCount < LimitCount) 
			{
				// stopCount adds up seconds of walking; once it reaches LimitCount, the else
				// branch pauses.
				stopCount += Time.deltaTime;
				angle = Mathf.Abs (RotateTowardsPosition(target.position, rotateSpeed));
				direction = transform.TransformDirection(Vector3.forward * moveSpeed);
				// Velocity follows the current facing, so the creature curves toward the target as
				// RotateTowardsPosition turns it.
				characterRigid.velocity = direction;
				isWalk = true;
				
			}else{//一定時間経つと立ち止まり
				characterRigid.velocity = Vector3.zero;
				this.moveSpeed =Random.Range(FallObjectControl.moveSpeedMin[GameSetting.GameLevel],                 
				                  FallObjectControl.moveSpeedMax[GameSetting.GameLevel]);
				// Each pause rerolls the walk speed and the length of the next walk, 2 or 3
				// seconds.
				LimitCount = Random.Range(2 , 4);
				float stopMotionTime = Random.Range(FallObjectControl.waitTimeMin[GameSetting.GameLevel],
				                        FallObjectControl.waitTimeMax[GameSetting.GameLevel]);
				isWalk = false;
				yield return new WaitForSeconds(stopMotionTime);
				// stopCount is reset only after the wait, so the next frame starts a fresh walk.
				stopCount = 0;
			}
		yield return null; 
		}
	}//End
	
}
