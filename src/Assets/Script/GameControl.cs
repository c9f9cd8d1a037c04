/*
 * Runs one kitchen round. Awake sets the clock hand to the level's time, and Start launches the
 * countdown coroutine and the clock-blink coroutine. The countdown then starts either the timed
 * round or the endless round, plus the idle character voices. The timing coroutine turns the hand
 * each frame, raises isTimeLimitAnimation near the end, and polls the static isGameClear and
 * isGameOver flags, which this class only resets and reads. Game over and time up both go through
 * GameEnd, which in endless levels also ranks and saves the score; a timed clear goes through
 * GameClear, which may unlock the next level.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ゲームの流れを制御するクラス（GameObject）
/// </summary>
public class GameControl : MonoBehaviour {

    /// <summary>
    /// Disabled in both GameEnd and GameClear, so no items spawn once the round has ended.
    /// </summary>
    public GameObject fGenerator;                   // アイテムを生成するクラス、オブジェクトの非表示のために記憶しておく

    /// <summary>
    /// 台所の制限時間関係のオブジェクト
    /// </summary>
    public Transform timeHariObj;                   // 台所の制限時間の動きを表すオブジェクト 
    /// <summary>
    /// Only a visual: it spins 360 degrees a second in the timed mode and 720 in endless, while
    /// timeHariObj turns 1 or 10 degrees a second and its y angle holds the real remaining time.
    /// </summary>
    public Transform timeLongHariObj;               // 台所の制限時間の動きを表すオブジェクト 
    public GameObject timeIconObj;                  // 台所の制限時間標識オブジェクト            
    // 点滅演出関係の変数
    bool isTimeLimitAnimation;                               // リミット時間になったら点滅演出を行うための変数

    /// <summary>
    /// 制限時間に関する変数
    /// </summary>
    [System.NonSerialized]public static float maxTime;       // 制限時間（設定したときだけ）
    /// <summary>
    /// Goes true only at the very end of the GameStart countdown and false in GameEnd and
    /// GameClear; AnotherSoundPlay stops once it is false.
    /// </summary>
    [System.NonSerialized]public static bool isObjCount;     // アイテム生成の制御　フラグ
    /// <summary>
    /// Read only in NormalCountStart, so an endless round can end only through isGameOver.
    /// </summary>
    [System.NonSerialized]public static bool isGameClear;    // ゲームクリア制御  　フラグ
    [System.NonSerialized]public static bool isGameOver;     // ゲームオーバー制御　フラグ
    /// <summary>
    /// Starts at 1 in EndlessCountStart and counts completed laps; it also steepens the speed ramp
    /// on each later lap.
    /// </summary>
    [System.NonSerialized]public static int timeCount;       // エンドレスモードの経過時間表記用変数

    public GameObject endDoorObj;                   // ゲーム終了時台所の終りを表すオブジェクト
    public GameObject countDownObj;                 // ゲーム開始のカウントダウンを表すオブジェクト
    public GameObject clearCharaObj;                // ゲームオーバーの演出を表すオブジェクト
    public GameObject getObjGuiObj;                 // Guiを表すオブジェクトの変数
    public GameObject timeUpCharObj;                // タイムアップを表すオブジェクトの変数

    public GUIText timeObj;                         // 経過時間を表すテキスト型の変数
    public TextMesh levelText;                      // エンドレスモードの経過時間表記用変数

    public AudioClip clearSound;                    // 制限時間前にゲームが終了した時に流すための効果音保存用の変数
    public AudioClip clearSound2;                   // 制限時間後にゲームが終了した時に流すための効果音保存用の変数
    public AudioClip startSound;                    // カウントダウンの効果音保存用の変数
    public AudioClip gameOverSound;                 // タイムアップ時の効果音保存用の変数
    public AudioClip gameOverSound2;                // タイムアップ時の効果音保存用の変数

    public AudioClip[] anotherSound;                // 料理中のキャラクターの効果音保存用の変数
    public AudioSource waterSound;                  // 水の流れる音(ChangeStageしてからコンロを変えた時使えない対策(ChangeStageしてからコンロを変えると自動的に音がなくなってしまうことがある))保存用の変数
    public AudioSource nabeLeftSound;               // 左のなべの動く音(ChangeStageしてからコンロを変えた時使えない対策(ChangeStageしてからコンロを変えると自動的に音がなくなってしまうことがある))保存用の変数
    public AudioSource nabeRightSound;              // 右のなべの動く音(ChangeStageしてからコンロを変えた時使えない対策(ChangeStageしてからコンロを変えると自動的に音がなくなってしまうことがある))保存用の変数

    /// <summary>
    /// Index 0 is the clock icon's normal frame and index 1 its alert frame; TimeLimitAnimation
    /// swaps them once a second.
    /// </summary>
    public Vector2[] TimeTexPosition =  {new Vector2(0.50f, 1),                     // テクスチャを表すオブジェクトの変数
                                                  new Vector2(1.0f, 1)};                     // テクスチャを表すオブジェクトの変数
    /// <summary>
    /// GameStart steps through indices 1 to 11 in order, a few quick 0.02 second frames per beat of
    /// the count.
    /// </summary>
    public Vector2[] countDownTexPosition = {new Vector2(0.50f, 0.167f),            // テクスチャを表すオブジェクトの変数
                                                      new Vector2(0.50f, 0.334f),            // テクスチャを表すオブジェクトの変数
                                                      new Vector2(0.50f, 0.501f),            // テクスチャを表すオブジェクトの変数
                                                      new Vector2(0.50f, 0.668f),            // テクスチャを表すオブジェクトの変数
                                                      new Vector2(0.50f, 0.835f),            // テクスチャを表すオブジェクトの変数
                                                      new Vector2(0.5f, 1),                  // テクスチャを表すオブジェクトの変数
                                                      new Vector2(1.0f, 0.167f),             // テクスチャを表すオブジェクトの変数
                                                      new Vector2(1.0f, 0.334f),             // テクスチャを表すオブジェクトの変数
                                                      new Vector2(1.0f, 0.501f),             // テクスチャを表すオブジェクトの変数
                                                      new Vector2(1.0f, 0.668f),             // テクスチャを表すオブジェクトの変数
                                                      new Vector2(1.0f, 0.835f), 
                                                      new Vector2(1.0f, 1) };                // テクスチャを表すオブジェクトの変数

    /// <summary>
    /// ゲーム開始時の処理
    /// </summary>
    public virtual IEnumerator GameStart() {

        // 初期化
        isGameClear = false;                                 // ゲームオーバー、ゲームクリアを判定するフラグを初期化
        isGameOver = false;                                  // ゲームオーバー、ゲームクリアを判定するフラグを初期化
        // Stays hidden through play; GameEnd fills it with the score and shows it only in endless
        // levels.
        guiText.enabled = false;                             // テキストの表示をしない
        clearCharaObj.SetActiveRecursively(false);           // クリア演出のオブジェクトを非表示に

        // The waits in this method add up to about 4.5 seconds (0.5 + 3 × 0.94 + eight 0.02 steps
        // + 1.0) before isObjCount turns true and the clock starts.
        yield return new WaitForSeconds(0.5f);               // 0.5秒間待ち、カウントダウン演出

        // ゲーム開始まで３、２、１、スタート
        countDownObj.SetActiveRecursively(true);
        audio.PlayOneShot(startSound, 1 * GameSetting.SoundSetting());

        yield return new WaitForSeconds(0.94f);              //次のコマ

        // ゲーム開始までのカウントダウン演出
        countDownObj.renderer.material.SetTextureOffset("_MainTex", countDownTexPosition[1]);
        yield return new WaitForSeconds(0.02f);

        countDownObj.renderer.material.SetTextureOffset("_MainTex", countDownTexPosition[2]);
        yield return new WaitForSeconds(0.02f);

        countDownObj.renderer.material.SetTextureOffset("_MainTex", countDownTexPosition[3]);
        yield return new WaitForSeconds(0.02f);

        countDownObj.renderer.material.SetTextureOffset("_MainTex", countDownTexPosition[4]);

        yield return new WaitForSeconds(0.94f);              //次のコマ

        countDownObj.renderer.material.SetTextureOffset("_MainTex", countDownTexPosition[5]);
        yield return new WaitForSeconds(0.02f);

        countDownObj.renderer.material.SetTextureOffset("_MainTex", countDownTexPosition[6]);
        yield return new WaitForSeconds(0.02f);

        countDownObj.renderer.material.SetTextureOffset("_MainTex", countDownTexPosition[7]);
        yield return new WaitForSeconds(0.02f);

        // Falling objects are switched on about 2 seconds (0.94 + 0.04 + 1.0) before isObjCount
        // turns true.
        FallObjectControl.isFallObject = true;            // ゲーム開始前から生成
        // ゲームスタート！
        countDownObj.renderer.material.SetTextureOffset("_MainTex", countDownTexPosition[8]);

        yield return new WaitForSeconds(0.94f);              //次のコマ

        countDownObj.renderer.material.SetTextureOffset("_MainTex", countDownTexPosition[9]);
        yield return new WaitForSeconds(0.02f);

        countDownObj.renderer.material.SetTextureOffset("_MainTex", countDownTexPosition[10]);
        yield return new WaitForSeconds(0.02f);

        countDownObj.renderer.material.SetTextureOffset("_MainTex", countDownTexPosition[11]);

        yield return new WaitForSeconds(1.0f);

        countDownObj.SetActiveRecursively(false);


        // Volumes are read from the sound setting here, after the countdown, so these sources use
        // the setting in force when play begins.
        waterSound.volume = GameSetting.SoundSetting();          // コンロの水の流れる音を保存しておいた変数のボリュームを調整
        nabeLeftSound.volume = GameSetting.SoundSetting();       // コンロの左のなべの動く音を保存しておいた変数のボリュームを調整
        nabeRightSound.volume = GameSetting.SoundSetting();      // コンロの右のなべの動く音を保存しておいた変数のボリュームを調整
        gameObject.audio.volume = GameSetting.SoundSetting();    // キャラクターの音声を保存しておいた変数のボリュームを調整

        // ゲームスタートは台所の効果音を再生、
        gameObject.audio.Play();

        // ゲーム開始
        isObjCount = true;

        // ゲームレベルに応じて実行内容を分岐
        if (GameSetting.GameLevel <= 3)                        // ゲームレベル4以上はエンドレスに切り替え
        {  // 通常ゲーム
            // Only the endless mode shows levelText, which EndlessCountStart fills with the lap
            // count.
            levelText.active = false;
            StartCoroutine(NormalCountStart());   // 通常ゲームの制限時間のカウント
        }
        else
        {
            levelText.active = true;
            StartCoroutine(EndlessCountStart());    // ゲームレベル4
        }
            
        // Runs beside whichever timer was started and ends by itself once isObjCount goes false.
        StartCoroutine(AnotherSoundPlay());                   // キャラのつぶやき
    }

    /// <summary>
    /// ゲームオーバー時の処理を行うクラス
    /// </summary>
    public virtual IEnumerator GameEnd() {

        gameObject.audio.Stop();            // 台所の制限時間のBGMを止める
        isObjCount = false;                 // 生成を止める

        // スコアをランキングに送る
        if (GameSetting.GameLevel >= 4)
        {
            // ランキングAPIで送る
            Kayac.Lobi.SDK.LobiRankingAPIBridge.SendRanking(name, "SendRankingCallback", "get_point", GuiDisplay.score);

            // ランキング１０位まではローカルに保存
            int changeValueMin = 0;
            // The score is carried down the top-ten list: wherever it is at least the stored
            // value, it takes that slot and the old value is carried on. Example: list 100, 80, 60
            // and score 90 gives 100, 90, 80, 60, and the tenth value falls off; a score below all
            // ten changes nothing.
            int changeValueMax = GuiDisplay.score;
            for (int i = 0; i <= 9; i++)
            { 
                // 数値の入れ替え
                if (changeValueMax >= GameSetting.nabezizi_Ranking[i])
                {
                    changeValueMin = GameSetting.nabezizi_Ranking[i];
                    GameSetting.nabezizi_Ranking[i] = changeValueMax;
                    changeValueMax = changeValueMin;
                }
            }

            // After the loop, slot 0 holds the best of the stored scores and this one.
            guiText.text = "JKLMN\n" + GuiDisplay.score + "\n\n" + "HIJKLMN\n" + GameSetting.nabezizi_Ranking[0];      // 最終得点、ランキング１位を表示
            guiText.enabled = true;

            // ランキングを保存
            PlayerPrefs.SetInt("Nabezizi_Rank1", GameSetting.nabezizi_Ranking[0]);
            // Slot i is stored under key Nabezizi_Rank(i+1), so the saved keys keep the ranking
            // order between sessions.
            PlayerPrefs.SetInt("Nabezizi_Rank2", GameSetting.nabezizi_Ranking[1]);
            PlayerPrefs.SetInt("Nabezizi_Rank3", GameSetting.nabezizi_Ranking[2]);
            PlayerPrefs.SetInt("Nabezizi_Rank4", GameSetting.nabezizi_Ranking[3]);
            PlayerPrefs.SetInt("Nabezizi_Rank5", GameSetting.nabezizi_Ranking[4]);
            PlayerPrefs.SetInt("Nabezizi_Rank6", GameSetting.nabezizi_Ranking[5]);
            PlayerPrefs.SetInt("Nabezizi_Rank7", GameSetting.nabezizi_Ranking[6]);
            PlayerPrefs.SetInt("Nabezizi_Rank8", GameSetting.nabezizi_Ranking[7]);
            PlayerPrefs.SetInt("Nabezizi_Rank9", GameSetting.nabezizi_Ranking[8]);
            PlayerPrefs.SetInt("Nabezizi_Rank10", GameSetting.nabezizi_Ranking[9]);
        }

        // オブジェクト生成停止
        fGenerator.SetActiveRecursively(false);

        // 見えているオブジェクトを非表示に
        getObjGuiObj.SetActiveRecursively(false);

        // 終わりのドアを生成
        Instantiate(endDoorObj, endDoorObj.transform.position, Quaternion.identity);

        // The door was spawned at endDoorObj's own position with no rotation; the two game-over
        // sounds follow it at 1.5 and 1.8 seconds.
        yield return new WaitForSeconds(1.5f);                 // ドアが開いてから1.5秒後ゲームオーバー音を鳴らす

        audio.PlayOneShot(gameOverSound, 1 * GameSetting.SoundSetting());      // ゲームオーバーの音を再生(鍋の動く音と鳴るタイミングがずらしてある)
        yield return new WaitForSeconds(0.3f);
        audio.PlayOneShot(gameOverSound2, 1 * GameSetting.SoundSetting());     // ゲームオーバーのジングルを再生

    }
    /// <summary>
    /// ゲームクリア時処理
    /// </summary>
    public virtual void GameClear() {
        // Runs synchronously inside NormalCountStart, unlike GameEnd, which is started as a
        // separate coroutine.
        gameObject.audio.Stop();            // 台所の制限時間のBGMを止める

        isObjCount = false;                 // 生成停止
        clearCharaObj.SetActiveRecursively(true);         // クリアグラフィックを表示させる

        // オブジェクト生成停止
        fGenerator.SetActiveRecursively(false);

        // Both clear sounds start in the same frame at 0.6 times the sound setting.
        audio.PlayOneShot(clearSound, 0.6f * GameSetting.SoundSetting());      // 制限時間内にクリア時に効果音を再生
        audio.PlayOneShot(clearSound2, 0.6f * GameSetting.SoundSetting());     // 制限時間内にクリア時に効果音を再生

        // PlayerPrefs.GetInt returns 0 when the key is absent. Example: clearing level 2 while
        // openLevel is 2 stores 3, and replaying level 1 then changes nothing. Level 3 can raise
        // it to 4 at most.
        if (GameSetting.GameLevel == PlayerPrefs.GetInt("openLevel") && GameSetting.GameLevel < 4)                              // ステージ開放された時の処理(エンドレスの概念がないので途中で切り替え、最大３)
        {
            PlayerPrefs.SetInt("openLevel", GameSetting.GameLevel + 1);   // ゲームレベルが現在の解放状況のレベルに到達したら解放  
        }

    }

    // Use this for initialization
    public virtual void Start() {

        StartCoroutine(GameStart());                         // ゲーム開始時の処理　カウントダウン演出　
        StartCoroutine(TimeLimitAnimation());                // 時計の点滅演出

    }

    /// <summary>
    /// タイマー開始
    /// </summary>
    public virtual void Awake() {
        // Levels 0 to 3 are timed and level 4 is endless; any other value leaves the static
        // maxTime as it was.
        switch (GameSetting.GameLevel) {

            case 0 : maxTime = 90; break;                  // ゲームレベルによって台所の制限時間が変わるようになっている
            case 1 : maxTime = 90; break;                  // ゲームレベルによって台所の制限時間が変わるようになっている
            case 2 : maxTime = 120; break;                 // ゲームレベルによって台所の制限時間が変わるようになっている
            case 3 : maxTime = 150; break;                 // ゲームレベルによって台所の制限時間が変わるようになっている
            case 4 : maxTime = 359; break;                 // エンドレスモードの場合
        }

        // 初期化
        Vector3 eulerAnyRotate = timeHariObj.transform.eulerAngles;
        // The hand's y angle is the time budget. The timed mode turns it one degree a second, so
        // level 2 starts at 120 degrees and runs out after about 120 seconds.
        eulerAnyRotate.y = maxTime;
        timeHariObj.transform.eulerAngles = eulerAnyRotate;

    }

    /// <summary>
    /// リミットタイムのタイムテクスチャの演出を制御する
    /// 例外処理制限時間になったら点滅をやめる処理を追加
    /// </summary>
    public virtual IEnumerator TimeLimitAnimation() {

        // The flag is tested only at the top, so a blink already under way finishes its two
        // seconds and ends on the normal frame even after the flag is cleared.
        while(true) {
            if(isTimeLimitAnimation) {                                                // リミット時間になったら点滅演出を行うフラグが起ったら処理を行う

                timeIconObj.renderer.material.SetTextureOffset("_MainTex", TimeTexPosition[1]);  // 点滅演出を行う
                yield return new WaitForSeconds(1);                                              // 一秒停止

                timeIconObj.renderer.material.SetTextureOffset("_MainTex", TimeTexPosition[0]);  // 点滅演出をもとに戻す 
                yield return new WaitForSeconds(1);                                              // 一秒停止
            }
            
            // Waits one frame while not alerting, so the flag is rechecked every frame.
            yield return null;                                                                   // リミット時間になっていないなら処理だけ回す待機場所
        }
    }
    /// <summary>
    /// 通常モードの制限時間のカウント
    /// </summary>
    public virtual IEnumerator NormalCountStart() {

        // This tests the quaternion's y component, not the Euler angle. For a turn about y alone
        // it equals sin(angle/2), which drops below zero once the hand turns past 0 degrees.
        while (timeHariObj.transform.rotation.y >= 0) {

            timeHariObj.transform.Rotate(0, -Time.deltaTime, 0);         // 実際に時間を表すRotateを行っている
            timeLongHariObj.transform.Rotate(0,-Time.deltaTime * 360,0); // 実際に時間を表すRotateを行っている

            // At one degree a second, 36 degrees means the last 36 seconds of the round blink.
            if(timeHariObj.transform.eulerAngles.y <= 36) {              // リミット時間になったら点滅演出を行いたいので36度以下になったらフラグを起す
                    isTimeLimitAnimation = true;
            }

            yield return null;

            // The flags are checked after the yield, so a flag raised during a frame is handled
            // before the hand moves again.
            if (isGameClear) {                                           // ゲームクリアフラグが起っていたら、がんばったねの真中を表示して処理をスキップさせる
                isTimeLimitAnimation = false;

                GameClear();                                             // ゲームクリア時の処理
                break;                                                   // ゲームクリアしたらタイム更新をしない
            }

            if(isGameOver) {                                             // ゲームオーバーフラグが起っていたら、料理が焦げてしまったの中を表示して処理をスキップさせる
                isTimeLimitAnimation = false;

                StartCoroutine(GameEnd());                               // ゲームオーバー時の処理
                break;                                                   // ゲームオーバーしたらタイム更新をしない
            }
        }

        // After a clear or game-over break the hand is still above zero unless time ran out, so
        // this block handles the time-up case.
        if(timeHariObj.transform.rotation.y <= 0) {                       // 制限時間になったら
            isTimeLimitAnimation = false;

            timeUpCharObj.SetActiveRecursively(true);                     // リミット時間になったら点滅演出を止めて（台所が赤くなってしまった）の真中を表示して処理をスキップさせる
            StartCoroutine(GameEnd());                                    // ゲームオーバー時の処理
        }
    }
    /// <summary>
    /// エンドレスモードの経過時間
    /// </summary>
    public virtual IEnumerator EndlessCountStart() {
        // The level's base values are copied once here, so every lap restores the same starting
        // difficulty even though the loop overwrites the shared arrays.
        timeCount = 1;
        levelText.text = "<=>=?" + timeCount;                                           // エンドレスモードの経過時間表記
        float fMaxTime = FallObjectControl.fallMushiMaxWaitTime[GameSetting.GameLevel];
        float fMinTime = FallObjectControl.fallMushiMinWaitTime[GameSetting.GameLevel];
        float moveTime = FallObjectControl.moveSpeedMin[GameSetting.GameLevel];

        while (true) {

            // 時計関係
            timeHariObj.transform.Rotate(0, -Time.deltaTime * 10, 0);
            // At 10 degrees a second, one lap from 359 down to 0 takes about 36 seconds.
            timeLongHariObj.transform.Rotate(0, -Time.deltaTime * (360 * 2), 0);

            // 経過時間起算
            FallObjectControl.fallMushiMaxWaitTime[GameSetting.GameLevel] = fMaxTime - 0.0133f * (360 - timeHariObj.transform.rotation.eulerAngles.y);
            // Let e be 360 minus the hand's y angle: 1 at lap start, near 360 at lap end. Per
            // degree, the max wait drops 0.0133, the min wait 0.0043, and the speed rises 0.0015 ×
            // timeCount. At e = 180, about 18 seconds in, that is −2.394, −0.774 and +0.27 ×
            // timeCount.
            FallObjectControl.fallMushiMinWaitTime[GameSetting.GameLevel] = fMinTime - 0.0043f * (360 - timeHariObj.transform.rotation.eulerAngles.y);
            FallObjectControl.moveSpeedMin[GameSetting.GameLevel] = moveTime + (timeCount * 0.0015f) * (360 - timeHariObj.transform.rotation.eulerAngles.y);


            // The clamps bound the ramp: speed 0.5 to 3.5, max wait 0 to 5 and min wait 0.5 to 2.
            FallObjectControl.moveSpeedMin[GameSetting.GameLevel] = Mathf.Clamp(FallObjectControl.moveSpeedMin[GameSetting.GameLevel], 0.5f, 3.5f);
            FallObjectControl.fallMushiMaxWaitTime[GameSetting.GameLevel] = Mathf.Clamp(FallObjectControl.fallMushiMaxWaitTime[GameSetting.GameLevel], 0, 5.0f);
            FallObjectControl.fallMushiMinWaitTime[GameSetting.GameLevel] = Mathf.Clamp(FallObjectControl.fallMushiMinWaitTime[GameSetting.GameLevel], 0.5f, 2);

            // 時計の点滅演出
            if (timeHariObj.transform.eulerAngles.y <= 36)
            {                // リミット時間になったら点滅演出を行いたいので36度以下になったらフラグを起す
                // At 10 degrees a second this blinks during the last 3.6 seconds of each lap.
                isTimeLimitAnimation = true;
            }
            // Crossing zero marks a finished lap; the hand is set back at once, so this runs once
            // per lap.
            if (timeHariObj.transform.rotation.y <= 0)
            {               // 一周したら経過した分を表示 変数カウントアップ

                timeCount++;                                                                // 経過周数カウントアップ
                levelText.text = "<=>=?" + timeCount;                                       // エンドレスモードの経過時間表記

                isTimeLimitAnimation = false;
                Vector3 eulerAny = timeHariObj.transform.eulerAngles;
                // 359 matches the starting angle, so every lap has the same length.
                eulerAny.y = 359;                                                           // すぐタイム１に移行させる
                timeHariObj.transform.eulerAngles = eulerAny;

                // Difficulty falls back to the base values on each new lap, and only the speed
                // slope keeps growing through timeCount.
                FallObjectControl.fallMushiMaxWaitTime[GameSetting.GameLevel] = fMaxTime; // 元に戻たす
                FallObjectControl.fallMushiMinWaitTime[GameSetting.GameLevel] = fMinTime; // 元に戻たす
                FallObjectControl.moveSpeedMin[GameSetting.GameLevel] = moveTime; // 元に戻たす
            }

            // There is no isGameClear check in this loop, so game over is the only way out.
            if (isGameOver)
            {                                             // ゲームオーバーフラグが起っていたら、料理が焦げてしまったの中を表示して処理をスキップさせる
                isTimeLimitAnimation = false;
                StartCoroutine(GameEnd());                               // ゲームオーバー時の処理
                break;                                                   // ゲームオーバーしたらタイム更新をしない
            }


            yield return null;
        }
            
    }
    /// <summary>
    /// ゲーム中のキャラのつぶやき音
    /// </summary>
    public virtual IEnumerator AnotherSoundPlay() {

        while(true) {

            yield return new WaitForSeconds(Random.Range(30, 15));
            // Checked after the wait, so no voice plays once the round has ended, though the
            // coroutine may linger for one wait.
            if (!isObjCount) break;

            int wSoundValue = Random.Range(0, anotherSound.Length);

            // Clip 0 plays at 0.2, clips 1 and 2 at 0.8, and any later clip at 0.4, each scaled by
            // the sound setting.
            if(wSoundValue == 0 )
            {
                audio.PlayOneShot(anotherSound[wSoundValue], 0.2f * GameSetting.SoundSetting());

            }
            else if (wSoundValue <= 2)
            {
                audio.PlayOneShot(anotherSound[wSoundValue], 0.8f * GameSetting.SoundSetting());

            }
            else
            {
                audio.PlayOneShot(anotherSound[wSoundValue], 0.4f * GameSetting.SoundSetting());

            }
        }

    }
}
