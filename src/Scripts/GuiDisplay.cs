/*
 * Holds the score and four Need…Counter counts as public statics: OnEnable resets them for
 * GameSetting.GameLevel, Update shows the score and sets GameControl.isGameClear once the counts
 * sum to zero, and OnDisable writes the final score to display.
 */
using UnityEngine;

[System.Serializable]
public class GuiDisplay : MonoBehaviour
{
	public  int 						baseScore;
	[System.NonSerialized]
	public static int 					score;								//スコア
	[System.NonSerialized]
	public static int 					NeedCallotCounter, NeedOnionCounter, NeedPotetoCounter, NeedMeetCounter;	//必要な数
	public static int 					needCallotScore = 10, needOnionScore = 20, needPotetoScore = 30, needMeetScore = 50;	//エンドレスの得点
	private static int[] 				needCount = { 30, 20, 15, 10, 0 };		//レベルごとの必要な数

	public  GUIText 					display;

	public void OnEnable ()
	{
		score = baseScore;
		//そのレベルで落ちてくる野菜だけ必要
		int level = GameSetting.GameLevel;
		NeedCallotCounter = needCount [level];
		// At level 1, NeedCallotCounter and NeedOnionCounter start at needCount[1] = 20 and the
		// other two at 0; level 4 gets all zeros, which Update's GameLevel <= 3 test keeps from
		// clearing at once.
		NeedOnionCounter = level >= 1 ? needCount [level] : 0;
		NeedPotetoCounter = level >= 2 ? needCount [level] : 0;
		NeedMeetCounter = level >= 3 ? needCount [level] : 0;
	}
	public int GetScore ()
	{
		return score;
	}



	/// <summary>
	/// スコア描画
	/// </summary>
	public void Update ()
	{
		guiText.text = score.ToString ();

		//全部集めたらクリア
		if (GameSetting.GameLevel <= 3 && !GameControl.isGameOver
		    && NeedCallotCounter + NeedOnionCounter + NeedPotetoCounter + NeedMeetCounter == 0)
			GameControl.isGameClear = true;
	}

	/// <summary>
	/// スコア表示
	/// </summary>
	public void OnDisable ()
	{
		display.text = "Score ： " + score.ToString ();
	}

	public void Main ()
	{
	}
}
