using UnityEngine;

[System.Serializable]
public class DisplayRanking : MonoBehaviour {

	public TextMesh[] rankText;
	public GameObject rankObj;

	public DisplayRanking() {
	}

	public virtual void Start () {
		var cashTextString1 = PlayerPrefs.GetInt("Nabezizi_Rank1");
		rankText[0].text = cashTextString1.ToString();
		cashTextString1 = PlayerPrefs.GetInt("Nabezizi_Rank2");
		rankText[1].text = cashTextString1.ToString();
		cashTextString1 = PlayerPrefs.GetInt("Nabezizi_Rank3");
		rankText[2].text = cashTextString1.ToString();
		cashTextString1 = PlayerPrefs.GetInt("Nabezizi_Rank4");
		rankText[3].text = cashTextString1.ToString();
		cashTextString1 = PlayerPrefs.GetInt("Nabezizi_Rank5");
		rankText[4].text = cashTextString1.ToString();
		cashTextString1 = PlayerPrefs.GetInt("Nabezizi_Rank6");
		rankText[5].text = cashTextString1.ToString();
		cashTextString1 = PlayerPrefs.GetInt("Nabezizi_Rank7");
		rankText[6].text = cashTextString1.ToString();
		cashTextString1 = PlayerPrefs.GetInt("Nabezizi_Rank8");
		rankText[7].text = cashTextString1.ToString();
		cashTextString1 = PlayerPrefs.GetInt("Nabezizi_Rank9");
		rankText[8].text = cashTextString1.ToString();
		cashTextString1 = PlayerPrefs.GetInt("Nabezizi_Rank10");
		rankText[9].text = cashTextString1.ToString();
	}

	public virtual void Main (){
	}
}
