/*
 * Moves a pot character sideways from device tilt and reacts to falling objects that enter its
 * trigger, keeping x within -2 to 2. At GameLevel 3 or below, the four ingredient tags count down
 * required amounts, and emptying a count speeds up later falls; at higher levels the same tags add
 * score. Coroutines started in Start poll shared flags every frame (isNabeBlue, isNabeMabataki,
 * isNabeSurprise, nabePause) and swap texture offsets on GObj and GObj2 to animate the face.
 * GameControl.isGameClear drives the closing sequence and scene load, and a caught bug sets
 * GameControl.isGameOver.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class PlayerControl : MonoBehaviour
{
    // ナベジジ
    public TextMesh scorePlusText;
    /// <summary>
    /// Two renderers whose material offsets are switched together to show frames taken from
    /// NabeziziTexPosition; both are deactivated near the end of the clear sequence.
    /// </summary>
    public GameObject GObj;
    public GameObject GObj2;

    // 必要アイコン
    public GameObject[] needIconObj;
    /// <summary>
    /// needIconObj, needIconPos and needIconParticleObj share indices 0 to 3 in the order FCallot,
    /// FOnion, FPoteto, FMeet, so each array needs at least four entries.
    /// </summary>
    public Transform[] needIconPos;
    public GameObject[] needIconParticleObj;
    /// <summary>
    /// Spawn point for catch icons when GameLevel is above 3, used instead of needIconPos.
    /// </summary>
    public Transform getEffectPos;

    // 虫
    public Light lightObj;

    // ゲームクリア演出
    public GameObject NabeFutaObj;
    public GameObject NabeFutaCatchObj;
    public Transform nabeFlyObj;
    public GameObject nabeHeadObj;
    public GameObject nabeBodyObj;

    // カレなどのスプラッシュ
    public GameObject currySplash;
    public GameObject mushiSplash;

    // ポーズにかかる時間
    static public UnityScript.Lang.Array nabePoseTime = new UnityScript.Lang.Array(
        new object[]{
            2f,
            2.5f,
            3f,
            3.5f,
            4f
        }
    );

    public static float accWeight;
    /// <summary>
    /// When true, Update skips tilt movement. The mushroom catch, ClearAnimation and FlyNabezizi
    /// set it, and only the end of NabePause clears it.
    /// </summary>
    public static bool nabePause;
    /// <summary>
    /// Polled by NabeziziSurprise, which plays its animation and resets the flag; it is public
    /// static, so any class can raise it.
    /// </summary>
    public static bool isNabeSurprise;

    /// <summary>
    /// Gates blinking in NabeziziMabataki. It is cleared by mushroom, bug and clear events, and
    /// only NabeziziBlue sets it back to true.
    /// </summary>
    bool isNabeMabataki;
    /// <summary>
    /// True during the mushroom stun: NabeziziBlue holds the stunned frames and NabePause shakes
    /// the pot until this turns false.
    /// </summary>
    bool isNabeBlue;
    /// <summary>
    /// Makes the bug branch run once. Nothing here resets it after Start, so only the first bug
    /// counts.
    /// </summary>
    bool isMushiIn;
    /// <summary>
    /// Keeps Update from starting a second NabePause while one is still running.
    /// </summary>
    bool isNabeShake;

    // AdmobManager
    GoogleMobileAdsManager admobScript;

    // テクスチャ座標配列
    public UnityScript.Lang.Array NabeziziTexPosition = new UnityScript.Lang.Array(
        new object[]{
            new Vector2(0.25f, 0.0f),
            new Vector2(0.0f, 0.0f),
            new Vector2(0.5f, 0.0f),
            new Vector2(0.75f, 0.0f),
            new Vector2(0.0f, 0.25f),
            new Vector2(0.25f, 0.25f),
            new Vector2(0.5f, 0.25f),
            new Vector2(0.75f, 0.25f),
            new Vector2(0.0f, 0.5f),
            new Vector2(0.25f, 0.5f),
            new Vector2(0.5f, 0.5f),
            new Vector2(0.75f, 0.5f),
            new Vector2(0.0f, 0.75f)
        }
    );

    // iPhoneの加速度取得用
    Vector3 IphoneAcc;

    // 効果音
    public AudioClip catchVegsSound;
    public AudioClip catchMeetSound;
    /// <summary>
    /// Played for both the mushroom and the bug catch.
    /// </summary>
    public AudioClip kinokoScremSound;

    /// <summary>
    /// Resets the static flags because static fields keep their values across scene loads. The
    /// flags must be set before the coroutines start, since each coroutine reads them on its first
    /// frame.
    /// </summary>
    public virtual void Start() 
    {
        // admobScript stays null when no such object exists; ClearAnimation checks for that before
        // showing an interstitial.
        if (GameObject.Find("GoogleMobileAdsManager") != null)
            admobScript = (GoogleMobileAdsManager)GameObject.Find("GoogleMobileAdsManager").GetComponent("GoogleMobileAdsManager");

        accWeight = 0.3f;
        nabePause = false;
        isNabeMabataki = true;
        isNabeBlue = false;
        isMushiIn = false;

        isNabeSurprise = false;

        StartCoroutine("NabeziziMabataki");
        StartCoroutine(NabeziziBlue());
        StartCoroutine(ClearAnimation());
        StartCoroutine(NabeziziSurprise());
    }

    /// <summary>
    /// While paused with the stun active and no shake running, this starts NabePause. NabePause
    /// sets isNabeShake before its first yield, so the next frame does not start another one.
    /// </summary>
    public virtual void Update()
    {
        float acc = 0;
        if (!nabePause)
        {
            // Tilt is scaled by frame time. For example, acceleration.x of 0.5 at 60 fps gives 0.5
            // × 0.0167 × 7 ≈ 0.058 units per frame, applied in local space.
            acc = Input.acceleration.x * Time.deltaTime * 7;  // iPhone加速度センサー
            transform.Translate(new Vector3(acc, 0, 0));
        }
        else if (isNabeBlue && !isNabeShake)
            StartCoroutine(NabePause());

        // The clamp runs even while paused, so shake and clear movement are limited to the same
        // range.
        float clampedX = Mathf.Clamp(transform.position.x, -2f, 2f);
        var vPos = transform.position;
        vPos.x = clampedX;
        transform.position = vPos;
    }

    /// <summary>
    /// Shakes around the x position held when the stun began, with amplitude 0.05 and sin(t × 100),
    /// about one cycle every 0.063 s. The position is computed from elapsed time, so frame rate
    /// does not change the pattern.
    /// </summary>
    public virtual System.Collections.IEnumerator NabePause()
    {               
        isNabeShake = true;
        float startTime = Time.timeSinceLevelLoad;
        float elapsedTime = 0;
        float basePosition = gameObject.transform.position.x;

        // Ends only when NabeziziBlue clears isNabeBlue after the level's pose time.
        while (isNabeBlue)
        {
                elapsedTime = (Time.timeSinceLevelLoad - startTime);

                var result = 0.05f * Mathf.Sin(elapsedTime * 100) + basePosition;
                var v = gameObject.transform.position;
                v.x = result;
                gameObject.transform.position = v;

                yield return null;
        }

        // Player input resumes here, not in NabeziziBlue, so nabePause stays true until the shake
        // loop sees the stun end.
        nabePause = false;
        isNabeShake = false;
    }

    //カレなどのスプラッシュ
    public void CurrySplashCreate()
    {
            // Spawned 1.5 units ahead on z for every trigger entry, whatever the tag.
            Instantiate(
                currySplash, gameObject.transform.position + new Vector3(0, 0, 1.5f),
                gameObject.transform.rotation
            );
    }

    /// <summary>
    /// Runs as a coroutine so the bug branch can wait across frames. Each entry first spawns the
    /// splash, then handles the tag, then destroys the other object if it still exists.
    /// </summary>
    public System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        //currySplashを生成
        CurrySplashCreate();

        switch (other.gameObject.tag)
        {
            case "FCallot":
                audio.PlayOneShot(catchVegsSound, GameSetting.SoundSetting());
                // Levels up to 3 use collection counts; higher levels turn each catch into points.
                if (GameSetting.GameLevel <= 3)
                {
                    // Once the count reaches 0, further catches of this tag give only the sound
                    // and splash.
                    if (GuiDisplay.NeedCallotCounter >= 1)
                    {
                        GuiDisplay.NeedCallotCounter--;
                        Instantiate(needIconObj[0], needIconPos[0].position, needIconObj[0].transform.rotation);
                        Instantiate(needIconParticleObj[0], needIconPos[0].position - new Vector3(0, 0.01f, 0), needIconObj[0].transform.rotation);
                            
                        // Finishing an ingredient stops it from falling and tightens the current
                        // level's fall settings. The changes add up across ingredients: after all
                        // four, waitTimeMax is 3.6 lower and moveSpeedMax is 2.0 higher.
                        if (GuiDisplay.NeedCallotCounter <= 0)
                        {
                            FallObjectControl.isFallVegsObj[0] = false;
                            FallObjectControl.fallMushiMaxWaitTime[GameSetting.GameLevel] -= 1.3f;
                            FallObjectControl.fallMushiMinWaitTime[GameSetting.GameLevel] -= 0.4f;
                            FallObjectControl.waitTimeMin[GameSetting.GameLevel] -= 0.4f;
                            FallObjectControl.waitTimeMax[GameSetting.GameLevel] -= 0.9f;
                            FallObjectControl.moveSpeedMin[GameSetting.GameLevel] += 0.5f;
                            FallObjectControl.moveSpeedMax[GameSetting.GameLevel] += 0.5f;
                        }
                    }
                }
                else
                {
                    GuiDisplay.score += GuiDisplay.needCallotScore;
                    // Shows ":" followed by the points added, for example ":100" when
                    // needCallotScore is 100.
                    scorePlusText.text = RuntimeServices.op_Addition(":", GuiDisplay.needCallotScore.ToString());

                    var v = scorePlusText.renderer.material.color;
                    // Sets alpha to 1 so the score text shows at full opacity.
                    v.a = 1;
                    scorePlusText.renderer.material.color = v;

                    Instantiate(needIconObj[0], getEffectPos.position, needIconObj[0].transform.rotation);
                    Instantiate(needIconParticleObj[0], getEffectPos.position - new Vector3(0, 0.01f, 0), needIconObj[0].transform.rotation);
                }
                break;

            // Same flow as FCallot, using index 1 and the onion counter and score.
            case "FOnion":
                audio.PlayOneShot(catchVegsSound, GameSetting.SoundSetting());
                if (GameSetting.GameLevel <= 3)
                {
                    if (GuiDisplay.NeedOnionCounter >= 1)
                    {
                        GuiDisplay.NeedOnionCounter--;
                        Instantiate(needIconObj[1], needIconPos[1].position, needIconObj[1].transform.rotation);
                        Instantiate(needIconParticleObj[1], needIconPos[1].position - new Vector3(0, 0.01f, 0), needIconObj[1].transform.rotation);

                        if (GuiDisplay.NeedOnionCounter <= 0)
                        {
                            FallObjectControl.isFallVegsObj[1] = false;
                            FallObjectControl.fallMushiMaxWaitTime[GameSetting.GameLevel] -= 1.3f;
                            FallObjectControl.fallMushiMinWaitTime[GameSetting.GameLevel] -= 0.4f;
                            FallObjectControl.waitTimeMin[GameSetting.GameLevel] -= 0.4f;
                            FallObjectControl.waitTimeMax[GameSetting.GameLevel] -= 0.9f;
                            FallObjectControl.moveSpeedMin[GameSetting.GameLevel] += 0.5f;
                            FallObjectControl.moveSpeedMax[GameSetting.GameLevel] += 0.5f;
                        }
                    }
                }
                else
                {
                    GuiDisplay.score += GuiDisplay.needOnionScore;
                    scorePlusText.text = RuntimeServices.op_Addition(":", GuiDisplay.needOnionScore.ToString());

                    var v = scorePlusText.renderer.material.color;
                    v.a = 1;
                    scorePlusText.renderer.material.color = v;   

                    Instantiate(needIconObj[1], getEffectPos.position, needIconObj[1].transform.rotation);
                    Instantiate(needIconParticleObj[1], getEffectPos.position - new Vector3(0, 0.01f, 0), needIconObj[1].transform.rotation);
                }
                break;

            // Same flow as FCallot, using index 2.
            case "FPoteto":
                audio.PlayOneShot(catchVegsSound, GameSetting.SoundSetting());
                if (GameSetting.GameLevel <= 3)
                {
                    if (GuiDisplay.NeedPotetoCounter >= 1)
                    {
                        GuiDisplay.NeedPotetoCounter--;
                        Instantiate(needIconObj[2], needIconPos[2].position, needIconObj[2].transform.rotation);
                        Instantiate(needIconParticleObj[2], needIconPos[2].position - new Vector3(0, 0.01f, 0), needIconObj[2].transform.rotation);

                        if (GuiDisplay.NeedPotetoCounter <= 0)
                        {
                            FallObjectControl.isFallVegsObj[2] = false;
                            FallObjectControl.fallMushiMaxWaitTime[GameSetting.GameLevel] -= 1.3f;
                            FallObjectControl.fallMushiMinWaitTime[GameSetting.GameLevel] -= 0.4f;
                            FallObjectControl.waitTimeMin[GameSetting.GameLevel] -= 0.4f;
                            FallObjectControl.waitTimeMax[GameSetting.GameLevel] -= 0.9f;
                            FallObjectControl.moveSpeedMin[GameSetting.GameLevel] += 0.5f;
                            FallObjectControl.moveSpeedMax[GameSetting.GameLevel] += 0.5f;
                        }
                    }
                }
                else
                {
                    GuiDisplay.score += GuiDisplay.needPotetoScore;
                    scorePlusText.text = RuntimeServices.op_Addition(":", GuiDisplay.needPotetoScore.ToString());

                    var v = scorePlusText.renderer.material.color;
                    v.a = 1;
                    scorePlusText.renderer.material.color = v;   

                    Instantiate(needIconObj[2], getEffectPos.position, needIconObj[2].transform.rotation);
                    Instantiate(needIconParticleObj[2], getEffectPos.position - new Vector3(0, 0.01f, 0), needIconObj[2].transform.rotation);
                }
                break;

            // Same flow as FCallot, using index 3, but with catchMeetSound instead of the
            // vegetable sound.
            case "FMeet":
                audio.PlayOneShot(catchMeetSound, GameSetting.SoundSetting());
                if (GameSetting.GameLevel <= 3)
                {
                    if (GuiDisplay.NeedMeetCounter >= 1)
                    {
                        GuiDisplay.NeedMeetCounter--;
                        Instantiate(needIconObj[3], needIconPos[3].position, needIconObj[3].transform.rotation);
                        Instantiate(needIconParticleObj[3], needIconPos[3].position - new Vector3(0, 0.01f, 0), needIconObj[3].transform.rotation);

                        if (GuiDisplay.NeedMeetCounter <= 0)
                        {
                            FallObjectControl.isFallVegsObj[3] = false;
                            FallObjectControl.fallMushiMaxWaitTime[GameSetting.GameLevel] -= 1.3f;
                            FallObjectControl.fallMushiMinWaitTime[GameSetting.GameLevel] -= 0.4f;
                            FallObjectControl.waitTimeMin[GameSetting.GameLevel] -= 0.4f;
                            FallObjectControl.waitTimeMax[GameSetting.GameLevel] -= 0.9f;
                            FallObjectControl.moveSpeedMin[GameSetting.GameLevel] += 0.5f;
                            FallObjectControl.moveSpeedMax[GameSetting.GameLevel] += 0.5f;
                        }
                    }
                }
                else
                {
                    GuiDisplay.score += GuiDisplay.needMeetScore;
                    scorePlusText.text = RuntimeServices.op_Addition(":", GuiDisplay.needMeetScore.ToString());

                    var v = scorePlusText.renderer.material.color;
                    v.a = 1;
                    scorePlusText.renderer.material.color = v;

                    Instantiate(needIconObj[3], getEffectPos.position, needIconObj[3].transform.rotation);
                    Instantiate(needIconParticleObj[3], getEffectPos.position - new Vector3(0, 0.01f, 0), needIconObj[3].transform.rotation);
                }
                break;

            case "FMashroom":
                // Ignored while already stunned, so a second mushroom does not lengthen the stun.
                // On the next frame NabeziziBlue starts the stunned frames and Update starts
                // NabePause.
                if (!isNabeBlue)
                {
                    audio.PlayOneShot(kinokoScremSound, GameSetting.SoundSetting());
                    nabePause = true;
                    isNabeBlue = true;
                    isNabeMabataki = false;
                }
                break;

            case "FGoki":
                // Ignored after a clear or after the first bug.
                if (!GameControl.isGameClear && !isMushiIn)
                {
                    isMushiIn = true;
                    // Destroyed here so the check at the end of this method finds it gone; the bug
                    // does not stay in the scene while the fade runs.
                    Destroy(other.gameObject);
                    audio.PlayOneShot(kinokoScremSound, GameSetting.SoundSetting());
                    isNabeMabataki = false;       
                    // Frames 7 and 6, then 3 and 4 after 0.05 s, the same stunned sequence that
                    // NabeziziBlue uses.
                    GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[7]);
                    GObj2.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[6]);

                    yield return new WaitForSeconds(0.05f);

                    Instantiate(mushiSplash, gameObject.transform.position + new Vector3(0, 0, 1.5f), gameObject.transform.rotation);
                    GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[3]);
                    GObj2.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[4]);
                    
                    // Green and blue fall together from 1 at 1.5 per second, so the light turns
                    // red after about 0.67 s.
                    float dColor = 1.0f;
                    while (dColor >= 0)
                    {
                        dColor -= Time.deltaTime * 1.5f;
                        lightObj.color = new Color(1.0f, dColor, dColor);
                        yield return null;
                    }
                    yield return new WaitForSeconds(1.0f);                    
                    // Set only after the fade and a further 1 s pause, about 1.7 s after the bug
                    // is caught.
                    GameControl.isGameOver = true;               
                }
                break;
        }
        // Unity treats a destroyed object as false here, so objects already removed in the bug
        // branch are skipped.
        if (other) Destroy(other.gameObject);
    }

    // ナベジジ青い→虫or魚キノコをとった場合
    public virtual System.Collections.IEnumerator NabeziziBlue()
    {
        // Polls every frame. During a stun it flashes frames 7/6 then 3/4, holds for
        // nabePoseTime[GameLevel] (2 s at level 0 up to 4 s at level 4), then restores frames 0/5
        // and turns blinking back on. GameLevel must stay between 0 and 4 for this lookup.
        while (true)
        {
            if (isNabeBlue)
            {
                GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[7]);
                GObj2.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[6]);
                yield return new WaitForSeconds(0.05f);
                GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[3]);
                GObj2.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[4]);
                yield return new WaitForSeconds((float)nabePoseTime[GameSetting.GameLevel]);
                GObj2.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[5]);
                GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[0]);
                isNabeBlue = false;
                isNabeMabataki = true;
            }
            yield return null;
        }
    }

     // ナベジジビックリ→おたまとふる
    public virtual System.Collections.IEnumerator NabeziziSurprise()
    {
        // Does nothing while stunned, so a raised isNabeSurprise waits until the stun ends. The
        // reaction runs frames 10, 2 and 0 on GObj over about 0.55 s, with GObj2 held on frame 5.
        while (true)
        {
            if (isNabeSurprise && !isNabeBlue)
            {
                GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[10]);
                GObj2.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[5]);
                yield return new WaitForSeconds(0.05f);
                GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[2]);
                GObj2.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[5]);
                yield return new WaitForSeconds(0.5f);
                GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[0]);
                GObj2.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[5]);
                isNabeSurprise = false;
            }
            yield return null;
        }
    }

    // まばたき
    public virtual System.Collections.IEnumerator NabeziziMabataki()
    {
        // Blinks every 5 s through frames 9, 1 and 0. The flag is checked before each step, so a
        // stun or clear that starts during a blink stops it partway; the full cycle takes about
        // 5.09 s.
        while (true)
        {
            yield return new WaitForSeconds(5f);
            if (isNabeMabataki) GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[9]);
            if (isNabeMabataki)
            {
                yield return new WaitForSeconds(0.03f);
                GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[1]);
            }
            if (isNabeMabataki)
            {
                yield return new WaitForSeconds(0.06f);
                GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[0]);
            }
        }
    }

    //ナベジジ・クリア演出
    public virtual System.Collections.IEnumerator ClearAnimation()
    {
        // While the clear flag is set, this stops input and eases x toward 0 by a quarter of the
        // remaining distance each frame, for example 2 → 1.5 → 1.125, until x is within 0.05.
        while (true)
        {
            if (GameControl.isGameClear)
            {
                isNabeMabataki = false;
                nabePause = true;
                if (gameObject.transform.position.x > 0.05f || gameObject.transform.position.x < -0.05f)
                {
                    float result = gameObject.transform.position.x + (0 - gameObject.transform.position.x) / 4;
                    var v = gameObject.transform.position;
                    v.x = result;
                    gameObject.transform.position = v;
                    yield return null;                        
                }
                else
                {
                    // Snaps exactly to 0 once close enough, which prevents endless quarter steps.
                    var v = gameObject.transform.position;
                    v.x = 0;
                    gameObject.transform.position = v;

                    NabeFutaObj.SetActiveRecursively(true);
                    NabeFutaCatchObj.SetActiveRecursively(true);                        

                    isNabeMabataki = false;
                    // Face frames 9, 8, 11 and 12 play over about 6.04 s in total (3 + 0.02 + 1 +
                    // 0.02 + 2).
                    yield return new WaitForSeconds(3f);
                    GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[9]);
                    yield return new WaitForSeconds(0.02f);
                    GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[8]);
                    yield return new WaitForSeconds(1f);
                    GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[11]);
                    yield return new WaitForSeconds(0.02f);
                    GObj.renderer.material.SetTextureOffset("_MainTex", (Vector2)NabeziziTexPosition[12]);
                    yield return new WaitForSeconds(2f);

                    // Replaces the two animated renderers with the separate head and body objects.
                    nabeHeadObj.SetActiveRecursively(true);
                    nabeBodyObj.SetActiveRecursively(true);
                    GObj.SetActiveRecursively(false);
                    GObj2.SetActiveRecursively(false);
                    yield return new WaitForSeconds(1f);

                    // Shows an interstitial only when the manager was found in Start; the
                    // difficulty scene loads either way.
                    if(admobScript != null)
                        admobScript.DisplayInterstitial();
					Application.LoadLevel("DifficultySelect");
                }
            }
            yield return null;
        }
    }

    // 鍋ジジ・クリア演出
    public virtual System.Collections.IEnumerator FlyNabezizi()
    {      
        // Freezes tilt input, shakes around the current x for about 1 s with the same pattern as
        // NabePause, then moves nabeFlyObj forward and loads the difficulty scene. nabePause is
        // not reset here.
        float time = 0;
        float basePosition = gameObject.transform.position.x;
        nabePause = true;

        while (time <= 1)
        {
            var result = 0.05f * Mathf.Sin(time * 100) + basePosition;
            var v = gameObject.transform.position;
            v.x = result;
            gameObject.transform.position = v;
            time += Time.deltaTime;
            yield return null;
        }

        // Moves forward at 10 units per second in local z, so a start at z = 0 takes about 1 s to
        // pass 10.
        while (nabeFlyObj.position.z <= 10)
        {
            nabeFlyObj.Translate(0, 0, Time.deltaTime * 10);
            yield return null;
        }

		Application.LoadLevel("DifficultySelect");
    }
}
