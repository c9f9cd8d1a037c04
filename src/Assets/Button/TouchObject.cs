/*
 * Handles taps on a title screen. Main raycasts from the mouse position on each left click and
 * stores the result in hit, then Match acts on the tag of the object that was hit. A "Stage1" tap
 * locks further input, plays a button press, then runs a camera zoom and a door animation side by
 * side until a black screen object is shown. Other tags open an app or store page, open a link, or
 * toggle a SoundOption, and they can be tapped again and again. Sprite frames are shown by moving
 * the main texture offset of a material.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TouchObject : MonoBehaviour
{
	/// <summary>
	/// Main checks this for null before calling Match, but nothing shown assigns it.
	/// </summary>
	private GameObject matchObject;
	
	/// <summary>
	/// Filled by the raycast in Main. Match reads its transform, so it must hold a real hit before
	/// Match runs.
	/// </summary>
	public RaycastHit hit;
	
	public GameObject[] stageIconObj;
	
	public GameObject[] stageIconBgObj;
	
	public GameObject doorObj;
	
	public GameObject BlackScreenObj;
	
	public AudioClip startSound;
	
	public AudioClip zoomSound;
	
	public AudioClip nabePushSound;
	
	public AudioClip doorOpenSound;
	
	/// <summary>
	/// Set once by a "Stage1" tap and never cleared here, so after that Match ignores every tag.
	/// </summary>
	private bool isStart;
	
	/// <summary>
	/// Three texture offsets, stepped through in order as the frames of the stage icon's press
	/// animation.
	/// </summary>
	private UnityScript.Lang.Array stage1TexPosition;
	
	/// <summary>
	/// Five door frame offsets. DoorOpen indexes them 0 to 4 and reuses some of them.
	/// </summary>
	private UnityScript.Lang.Array doorTexPosition;
	
	public TouchObject()
	{
		stage1TexPosition = new UnityScript.Lang.Array( new object[] { new Vector2(0.5f, 0.5f), new Vector2(0.5f, 1), new Vector2(1, 1) } );
		doorTexPosition = new UnityScript.Lang.Array( new object[] { new Vector2(0.333f, 0.333f), new Vector2(0.666f, 0.333f), new Vector2(0.999f, 0.333f), new Vector2(0.333f, 0.666f), new Vector2(0.666f, 0.666f) } );
	}
	
	public virtual IEnumerator Start()
	{
		// Start runs as a coroutine, so the start sound plays one second after the object starts.
		yield return new WaitForSeconds(1);
		audio.PlayOneShot(startSound, 0.6f * GameSetting.SoundSetting());
	}
	
	public virtual void Match()
	{
	    if(!isStart) {
	        string hitTag = this.hit.transform.gameObject.tag;
	        if(hitTag == "Stage1") {
	            isStart = true;
	            // Stops whatever this object's AudioSource is playing before the press sound plays
	            // as a one-shot.
	            this.gameObject.audio.Stop();
	            StartCoroutine(Stage1_On());
	        }else if(hitTag == "StageMilk") {
	            // If the check reports the app as installed, its URL scheme opens it; otherwise
	            // the store page opens.
	            if(AppInstalledCheck.CheckInstalledPackage("jp.alrifen.StrangeMilk")) {
	                Application.OpenURL("strangemilk://startup");
				}else{
	                Application.OpenURL("https://play.google.com/store/apps/details?id=jp.alrifen.StrangeMilk");
	            }
	        }else if(hitTag == "StageXmas") {
	            if(AppInstalledCheck.CheckInstalledPackage("jp.alrifen.StrangeXmas")) {
	                Application.OpenURL("strangexmas://startup");
				}else{
	                Application.OpenURL("https://play.google.com/store/apps/details?id=jp.alrifen.StrangeXmas");
	            }
	        }else if(hitTag == "Post") {
	            Application.OpenURL("http://studio.example/ad/applink/app_a.html");
	        }else if(hitTag == "SoundOption") {
	            ((SoundOption)this.hit.transform.gameObject.GetComponent(typeof(SoundOption))).ChangeFlag();
	        }
	    }
	}
	
	public virtual IEnumerator Stage1_On()
	{
	    audio.PlayOneShot(nabePushSound, 0.3f * GameSetting.SoundSetting());
	    // Both background emitters stop making new particles while the icon flips through its
	    // frames.
	    this.stageIconBgObj[0].particleEmitter.emit = false;
	    this.stageIconBgObj[1].particleEmitter.emit = false;
	    this.stageIconObj[0].renderer.material.SetTextureOffset("_MainTex", (Vector2)stage1TexPosition[0]);
	    yield return new WaitForSeconds(0.02f);
	    this.stageIconObj[0].renderer.material.SetTextureOffset("_MainTex", (Vector2)stage1TexPosition[1]);
	    yield return new WaitForSeconds(0.02f);
	    this.stageIconObj[0].renderer.material.SetTextureOffset("_MainTex", (Vector2)stage1TexPosition[2]);
	    // With the two 0.02 second frames, the zoom and door start about 1.54 seconds after the
	    // tap.
	    yield return new WaitForSeconds(0.5f);
	    
	    yield return new WaitForSeconds(1);
	    
	    // Both coroutines start in the same frame and run together. DoorOpen waits 0.7 seconds, so
	    // the door opens partway through the zoom.
	    StartCoroutine(Zoome());
	    StartCoroutine(DoorOpen());
	}
	
	public virtual IEnumerator Zoome()
	{
	    audio.PlayOneShot(zoomSound, 0.6f * GameSetting.SoundSetting());
	    
	    // Each frame eases the size toward 0.2. For example, size 1 at deltaTime 0.016 shrinks by
	    // 0.8*0.016*1.9, about 0.024. Because the target is below 0.5, the loop ends.
	    while(this.gameObject.camera.orthographicSize >= 0.5f) {
	        this.gameObject.camera.orthographicSize += (0.2f - this.gameObject.camera.orthographicSize) * Time.deltaTime * 1.9f;
	        // x eases toward -0.1 and z toward -3.5 at the same rate as the size.
	        Vector3 position = this.gameObject.transform.position;
	        position.x += (-0.1f - position.x) * Time.deltaTime * 1.9f;
	        this.gameObject.transform.position = position;
	        position = this.gameObject.transform.position;
	        position.z += (-3.5f - position.z) * Time.deltaTime * 1.9f;
	        this.gameObject.transform.position = position;
	        
	        yield return null;
	    }
	    
	    this.BlackScreenObj.active = true;
	}
	
	public virtual IEnumerator DoorOpen()
	{
	    var doorWaitTime = 0.05f;
	    
	    yield return new WaitForSeconds(0.7f);
	    
	    // Frames 0 to 4 open the door in 0.05 second steps. The door then swings between frames 1
	    // and 4 in slower 0.08 and 0.1 second steps.
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[0]);
	    yield return new WaitForSeconds(doorWaitTime);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[1]);
	    yield return new WaitForSeconds(doorWaitTime);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[2]);
	    yield return new WaitForSeconds(doorWaitTime);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[3]);
	    
	    // The sound starts as the door reaches frame 3.
	    audio.PlayOneShot(doorOpenSound, GameSetting.SoundSetting());
	    
	    yield return new WaitForSeconds(doorWaitTime);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[4]);
	    yield return new WaitForSeconds(0.08f);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[3]);
	    yield return new WaitForSeconds(0.08f);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[2]);
	    yield return new WaitForSeconds(0.08f);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[1]);
	    yield return new WaitForSeconds(0.08f);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[2]);
	    yield return new WaitForSeconds(0.08f);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[3]);
	    yield return new WaitForSeconds(0.1f);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[4]);
	    yield return new WaitForSeconds(0.1f);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[3]);
	    yield return new WaitForSeconds(0.1f);
	    this.doorObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)doorTexPosition[4]);
	}
	
	public virtual IEnumerator Main()
	{
	    while(true) {
	        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	        
	        // Only hits within 30 units count, and the out argument writes the hit that Match
	        // reads.
	        if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out this.hit, 30)) {
	            Debug.DrawLine(ray.origin, this.hit.point);
	            if(!matchObject){
	                Match();
	            }
	        }
	        
	        yield return null;
	    }
	}
}
