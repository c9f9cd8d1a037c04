/*
 * Fills ten text meshes with the ranking scores stored in PlayerPrefs under keys Nabezizi_Rank1 to
 * Nabezizi_Rank10, once at Start.
 */
using UnityEngine;

[System.Serializable]
public class DisplayRanking : MonoBehaviour {

	public TextMesh[] rankText;
	public GameObject rankObj;

	public DisplayRanking() {
	}

	public virtual void Start () {
		// rankText must hold at least ten elements, or this throws IndexOutOfRangeException. A
		// missing key reads as 0.
		rankText[0].text = PlayerPrefs.GetInt("Nabezizi_Rank1").ToString();
		rankText[1].text = PlayerPrefs.GetInt("Nabezizi_Rank2").ToString();
		rankText[2].text = PlayerPrefs.GetInt("Nabezizi_Rank3").ToString();
		rankText[3].text = PlayerPrefs.GetInt("Nabezizi_Rank4").ToString();
		rankText[4].text = PlayerPrefs.GetInt("Nabezizi_Rank5").ToString();
		rankText[5].text = PlayerPrefs.GetInt("Nabezizi_Rank6").ToString();
		rankText[6].text = PlayerPrefs.GetInt("Nabezizi_Rank7").ToString();
		rankText[7].text = PlayerPrefs.GetInt("Nabezizi_Rank8").ToString();
		rankText[8].text = PlayerPrefs.GetInt("Nabezizi_Rank9").ToString();
		rankText[9].text = PlayerPrefs.GetInt("Nabezizi_Rank10").ToString();
	}

	public virtual void Main (){
	}
}
