/*
 * Handles taps on the options screen. Main raycasts from the mouse position on each left-click and
 * passes the hit to Match. Match either destroys a Mushi-tagged object, spawning effects and a
 * black-screen object, or turns the tutorial page, cycling four materials and updating the page
 * label.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BackMenu : MonoBehaviour {

	private GameObject matchObject;
	public RaycastHit hit;
	private LayerMask maskLayer;
	public AudioClip theClip;
	public GameObject DestroyEffect;
	public GameObject MushiEki;
	public GameObject blackScreenObj;
	public GameObject textObj;
	public GameObject tutorialObj;
	public AudioClip sePageClik;
	public GameObject twitterIcon;
	public GameObject facebookIcon;
	public GameObject lobiIcon;
	private int pageNo;
	public Material tutorialTex1;
	public Material tutorialTex2;
	public Material tutorialTex3;
	public Material tutorialTex4;
	public TextMesh pageNoText;

	public BackMenu() {
	}

	public virtual void Start () {
		// The bitmask 512 is 1 << 9, so raycasts only hit objects on layer 9.
		maskLayer = 512;
		pageNo = 0;
		if(tutorialObj != null) tutorialObj.renderer.sharedMaterial = tutorialTex1;
	}

	public virtual IEnumerator Match (){
		string hitTag = this.hit.transform.gameObject.tag;
		if (hitTag == "Mushi") {
			matchObject = this.hit.transform.gameObject;
			GameObject effectObject = (GameObject)Instantiate(DestroyEffect, matchObject.transform.position, Quaternion.identity);
			Destroy(matchObject);
			audio.PlayOneShot(theClip, 0.4f * GameSetting.SoundSetting());
			// Reads matchObject's position after Destroy; Unity defers the destruction to the end
			// of the frame, so the position is still valid here.
			GameObject splashObject = (GameObject)Instantiate(this.MushiEki, matchObject.transform.position, Quaternion.Euler(0, Random.Range (0, 359), 0));
			splashObject.transform.localScale = new Vector3(0.3f, 1, 0.3f);
			yield return new WaitForSeconds(0.5f);
			if(textObj != null) textObj.SetActiveRecursively(false);
			Instantiate(blackScreenObj, blackScreenObj.transform.position, Quaternion.identity);
			Destroy(effectObject, 2);
			// Clearing this lets Main start Match again, so further Mushi taps are ignored for the
			// 0.5 second wait.
			matchObject = null;
		}
		else if (hitTag == "Tutorial") {
			if(tutorialObj != null)
			{
				pageNo += 1;
				audio.PlayOneShot(sePageClik, GameSetting.SoundSetting());
				// Wraps after the fourth page; for example pageNo 3 becomes 4, then 0, which shows
				// tutorialTex1 and label "1".
				if(pageNo >= 4) pageNo = 0;
				if (pageNo == 0) {
					tutorialObj.renderer.sharedMaterial = tutorialTex1;
					pageNoText.text = "1";
				}
				else if (pageNo == 1) {
					tutorialObj.renderer.sharedMaterial = tutorialTex2;
					pageNoText.text = "2";
				}
				else if (pageNo == 2) {
					tutorialObj.renderer.sharedMaterial = tutorialTex3;
					pageNoText.text = "3";
				}
				else if (pageNo == 3) {
					tutorialObj.renderer.sharedMaterial = tutorialTex4;
					pageNoText.text = "4";
				}
			}
		}
	}

	public virtual IEnumerator Main (){
		for (;;) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 20, maskLayer)) {
				Debug.DrawLine(ray.origin, hit.point);
				// The Tutorial branch never sets matchObject, so page taps are handled on every
				// click.
				if(matchObject == null) StartCoroutine(Match());
			}
			yield return null;
		}
	}
}
