using UnityEngine;

[System.Serializable]
public class ScoreDisplay : MonoBehaviour
{
	public  int 						baseScore;
	[System.NonSerialized]
	public static int 					score;								//スコア

	public  GUIText 					display;

	public void OnEnable ()
	{
		score = baseScore;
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
