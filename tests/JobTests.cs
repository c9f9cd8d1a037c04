// One test a job of the game (jobs.md), played through the example's scenes with typed commands.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Each test starts a Game at one scene, sometimes with saved PlayerPrefs given as space-separated
/// key=value pairs, drives it with typed commands through Play, Until or Catch, and checks the
/// printed lines with Has and Lacks or reads scene objects and static game fields. Game time only
/// passes inside those calls, so each assertion sees the state after the last command's frames.
/// Tests share the engine's static lists and the game's static fields, which is why parallel runs
/// are turned off and each Game resets the engine when it starts and when it is disposed.
/// </summary>
public class JobTests
{
	[Fact]
	public void TitleFadesIntoTopMenuAfterReadingTheSavedSettings()
	{
		using Game game = new Game("TopLogo", "SelectLevel=2 SoundSetting=1 Nabezizi_Rank1=70");
		// The saved SelectLevel=2 is expected back in GameSetting.GameLevel, while the saved
		// SoundSetting of 1 is expected to read as 0 from SoundSetting().
		Has(game.Play("wait 1"), "deploygate install");
		Assert.Equal(2, GameSetting.GameLevel);
		Assert.Equal(0, GameSetting.SoundSetting());
		Assert.Equal(70, GameSetting.nabezizi_Ranking[0]);
		// In total the scene line must not appear by 4 s of game time but must appear by 7 s; Has
		// and Lacks match only whole printed lines, because they wrap the text in a leading space
		// and a newline.
		Lacks(game.Play("wait 3"), "scene TopMenu");
		Has(game.Play("wait 3"), "scene TopMenu");
	}

	[Fact]
	public void Stage1OnTheTopMenuOpensTheDoorIntoTheLevelChoice()
	{
		using Game game = new Game("TopMenu");
		string tapped = game.Play("wait 1", "tap Stage1", "wait 1");
		Has(tapped, "stop Main Camera");
		// Volumes are printed with at most three decimals, so 0.3 appears exactly as 0.3.
		Has(tapped, "sound nabePushSound 0.3");
		// While the door sequence runs, taps on other buttons are expected to print no link line.
		Lacks(game.Play("tap SoundOption", "tap Post"), "url http://studio.example/ad/applink/app_a.html");
		string rest = game.Play("wait 8");
		Has(rest, "sound zoomSound 0.6");
		Has(rest, "sound doorOpenSound 1");
		Has(rest, "scene DifficultySelect");
		// Pref returns 0 when the key is absent from the file, so this also holds if SoundSetting
		// was never written.
		Assert.Equal(0, game.Pref("SoundSetting"));
	}

	[Fact]
	public void SoundOffIsSavedAndSilencesThisAndLaterRuns()
	{
		using Game game = new Game("TopMenu");
		Has(game.Play("wait 1", "tap SoundOption"), "prefs SoundSetting=1");
		Assert.Equal(0, Find("Main Camera").audio.volume);
		// sharedMaterial returns the renderer's own copy once material has been read, so this sees
		// a change made through either property.
		Assert.Equal(Vector2.zero, Find("SoundOption").renderer.sharedMaterial.mainTextureOffset);
		Has(game.Play("tap Stage1"), "sound nabePushSound 0");
		// Restart resets the engine but keeps the same prefs file, so the saved setting carries
		// into a fresh run at another scene.
		game.Restart("MainStage");
		Has(game.Play("wait 1"), "sound startSound 0");
	}

	[Fact]
	public void LinksOpenTheInstalledAppOrItsStorePage()
	{
		using Game game = new Game("TopMenu");
		// Names listed here, separated by commas, count as installed; the variable is cleared
		// straight after the taps so that later taps and other tests see nothing installed.
		Environment.SetEnvironmentVariable("INSTALLED_PACKAGES", "jp.alrifen.StrangeMilk");
		string installed = game.Play("tap StageMilk", "tap StageXmas", "tap Post");
		Environment.SetEnvironmentVariable("INSTALLED_PACKAGES", null);
		Has(installed, "url strangemilk://startup");
		Has(installed, "url https://play.google.com/store/apps/details?id=jp.alrifen.StrangeXmas");
		Has(installed, "url http://studio.example/ad/applink/app_a.html");
		// With nothing installed, the same tap is expected to fall back to the store page.
		Has(game.Play("tap StageMilk"), "url https://play.google.com/store/apps/details?id=jp.alrifen.StrangeMilk");
	}

	[Fact]
	public void LevelChoiceOpensAtTheLastLevelAndMovesUpToTheHighestUnlocked()
	{
		using Game game = new Game("DifficultySelect", "SelectLevel=1 openLevel=2");
		game.Play("wait 1");
		Assert.True(Find("RedPepper2") && !Find("RedPepper3"));
		// A swipe of -30 is expected to move one level up, and openLevel=2 is the highest
		// reachable, so a second swipe must play no slide sound.
		Has(game.Play("swipe -30", "wait 1"), "sound curryStopSound 0.5");
		Assert.True(Find("RedPepper3") && !Find("RightArrow"));
		Lacks(game.Play("swipe -30", "wait 1"), "sound currySlidSound 1");
		game.Play("tap LeftArrow", "wait 1", "swipe 30", "wait 1");
		Assert.True(Find("RedPepper1") && !Find("RedPepper2") && !Find("LeftArrow"));
		// A double third argument is a tolerance, so any x within 0.1 of the centre passes.
		Assert.Equal(0, Find("Curry").transform.position.x, 0.1);
	}

	[Fact]
	public void StartingAnUnlockedLevelShowsItsTutorialThenLoadsTheKitchen()
	{
		using Game game = new Game("DifficultySelect", "SelectLevel=1 openLevel=1");
		Has(game.Play("wait 1"), "ad banner");
		string started = game.Play("tap Curry1", "wait 2");
		Assert.Equal(1, GameSetting.GameLevel);
		Has(started, "sound startButtonSound 0.4");
		Has(started, "sound spoonStopSound 0.4");
		// After 3 s of game time the tutorial is shown with no fade yet; 3 s later the fade exists
		// but the scene has not changed, and it changes within 3 s more.
		Assert.True(Find("Tutorial2") && !Find("FadeOut"));
		Lacks(game.Play("wait 3"), "scene MainStage");
		Assert.True(Find("FadeOut"));
		Has(game.Play("wait 3"), "scene MainStage");
	}

	[Fact]
	public void HomeBugAndRankingLeaveTheLevelChoice()
	{
		using Game game = new Game("DifficultySelect", "openLevel=4");
		string home = game.Play("wait 1", "tap Home");
		Has(home, "ad hide");
		Has(home, "scene TopMenu");
		// Each button leaves the level choice, so the test restarts there before trying the next
		// one.
		game.Restart("DifficultySelect");
		string bug = game.Play("wait 1", "tap Mushi", "wait 1");
		Has(bug, "sound mushiPushSound 0.7");
		Has(bug, "scene Tutorial");
		game.Restart("DifficultySelect");
		Has(game.Play("wait 1", "tap Ranking", "wait 1"), "scene Ranking");
	}

	[Fact]
	public void TutorialPagesCycleAndTheBugLeadsBack()
	{
		using Game game = new Game("Tutorial");
		string page = game.Play("wait 1", "tap Tutorial");
		Has(page, "text PageNo 2");
		Has(page, "sound sePageClik 1");
		Assert.Equal("tutorialTex2", Find("TutorialPage").renderer.sharedMaterial.name);
		// Three more taps wrap from page 2 back to page 1, passing pages 3 and 4, so four pages
		// are expected.
		Has(game.Play("tap Tutorial", "tap Tutorial", "tap Tutorial"), "text PageNo 1");
		Assert.Equal("tutorialTex1", Find("TutorialPage").renderer.sharedMaterial.name);
		Has(game.Play("tap Mushi", "wait 3"), "scene DifficultySelect");
	}

	[Fact]
	public void RankingShowsTheSavedTopTenInOrder()
	{
		using Game game = new Game("Ranking", "Nabezizi_Rank1=900 Nabezizi_Rank2=400 Nabezizi_Rank10=5");
		string shown = game.Play("wait 1");
		Has(shown, "text Rank1 900");
		Has(shown, "text Rank2 400");
		Has(shown, "text Rank10 5");
		// Order is checked by comparing where the two lines first appear in the output.
		Assert.True(shown.IndexOf("Rank1 900") < shown.IndexOf("Rank2 400"));
		Has(game.Play("wait 1", "tap Mushi", "wait 3"), "scene DifficultySelect");
	}

	[Fact]
	public void RoundStartsAfterTheCountdownAndTheClockRuns()
	{
		using Game game = new Game("MainStage");
		string countdown = game.Play("wait 2");
		Has(countdown, "sound startSound 1");
		Assert.True(Find("CountDown"));
		Assert.Null(GameObject.FindWithTag("FCallot"));
		string started = game.Play("wait 3");
		Has(started, "play GameControl 1");
		Assert.False(Find("Curtain") || Find("CountDown"));
		// Until checks the condition before each of up to 120 single frames and once more at the
		// end.
		Assert.True(game.Until(() => GameObject.FindWithTag("FCallot"), 2));
		float before = Find("TimeHari").transform.eulerAngles.y;
		game.Play("wait 10");
		// An integer third argument is a decimal precision, so both angles are rounded to one
		// decimal: 10 s are expected to turn the hand back by 10 degrees.
		Assert.Equal(before - 10, Find("TimeHari").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void TiltMovesTheNabeAndCatchesLowerTheNeededCount()
	{
		using Game game = new Game("MainStage");
		game.Play("tilt 1", "wait 3");
		// Exactly 2 after 3 s of full tilt is the position the nabe is expected to stop at.
		Assert.Equal(2, Find("Nabe").transform.position.x);
		// Catch tilts by dx times 8, clamped to the range -1 to 1, so an item 0.05 to the right
		// gives tilt 0.4 and anything 0.125 or more away gives full tilt; it stops at the first
		// catch, when 30 drops to 29.
		string caught = game.Catch(10, () => GuiDisplay.NeedCallotCounter < 30, "FCallot");
		Assert.Equal(29, GuiDisplay.NeedCallotCounter);
		Has(caught, "sound catchVegsSound 1");
		Assert.True(Find("NeedIcon1(Clone)") && Find("NeedIconParticle1(Clone)"));
		Has(game.Play("tilt -1", "wait 5"), "sound nabeMissVegSound 0.3");
	}

	[Fact]
	public void CatchingEveryNeededCarrotClearsTheLevel()
	{
		using Game game = new Game("MainStage");
		game.Catch(60, () => GameControl.isGameClear, "FCallot");
		Assert.True(GameControl.isGameClear);
		Assert.Equal(false, FallObjectControl.isFallVegsObj[0]);
		Assert.Equal(1.0f, FallObjectControl.moveSpeedMin[0]);
		game.Play("tilt 0", "wait 10");
		string cleared = game.All;
		Has(cleared, "sound clearSound 0.6");
		Has(cleared, "prefs openLevel=1");
		// game.All holds every line since the Game was made, so comparing positions shows the ad
		// comes before the scene change.
		Assert.True(cleared.IndexOf("ad interstitial") < cleared.IndexOf("scene DifficultySelect"));
	}

	[Fact]
	public void TimeUpBlinksTheClockClosesTheDoorAndEndsTheRound()
	{
		using Game game = new Game("MainStage");
		game.Play("tilt -1", "wait 55");
		// Reading material makes the renderer's own copy on first use, and that copy is where the
		// blink is expected to change the offset.
		Assert.Equal(Vector2.zero, Find("TimeIcon").renderer.material.mainTextureOffset);
		game.Play("wait 5");
		Assert.NotEqual(Vector2.zero, Find("TimeIcon").renderer.material.mainTextureOffset);
		// 55 + 5 + 34 = 94 s pass with no stop; the round must end within the next second, by 95
		// s.
		Lacks(game.Play("wait 34"), "stop GameControl");
		string over = game.Play("wait 1");
		Has(over, "stop GameControl");
		Assert.True(Find("TimeUp") && Find("EndDoor(Clone)"));
		string end = game.Play("wait 8");
		Has(end, "sound gameOverSound 1");
		Has(end, "ad interstitial");
		Has(end, "scene DifficultySelect");
		// A lost round unlocks nothing, so openLevel stays absent and reads 0.
		Assert.Equal(0, game.Pref("openLevel"));
	}

	[Fact]
	public void BugsWalkTowardTheNabeAndATapSquashesOne()
	{
		using Game game = new Game("MainStage", "SelectLevel=1");
		Assert.True(game.Until(() => GameObject.FindWithTag("FGoki"), 12));
		GameObject bug = GameObject.FindWithTag("FGoki");
		game.Play("wait 1");
		// Rising z is toward the top of the screen, so z below 5.5 after one second shows the bug
		// walked down toward the nabe.
		Assert.True(bug.transform.position.z < 5.5f);
		string squashed = game.Play("tap FGoki");
		Has(squashed, "sound mushiPushSound 0.7");
		// A destroyed Object tests false, so the reference kept from before the tap shows the
		// squash.
		Assert.False(bug);
		Assert.True(Find("DestroyEffect(Clone)") && Find("MushiEki(Clone)"));
		Assert.True(game.Until(() => GameControl.isGameOver, 80));
		Assert.True(Time.timeSinceLevelLoad < 90);
		Has(game.Play("wait 0.1"), "stop GameControl");
	}

	[Fact]
	public void AMushroomInTheNabeStunsIt()
	{
		using Game game = new Game("MainStage", "SelectLevel=2");
		string stunned = game.Catch(40, () => PlayerControl.nabePause, "FMashroom");
		Has(stunned, "sound kinokoScremSound 1");
		float x = Find("Nabe").transform.position.x;
		// While stunned, 2.5 s of full tilt may move the nabe at most 0.06; one more second must
		// free it, after which it moves over 0.5.
		game.Play("tilt 1", "wait 2.5");
		Assert.Equal(x, Find("Nabe").transform.position.x, 0.06);
		game.Play("wait 1");
		Assert.False(PlayerControl.nabePause);
		Assert.True(Find("Nabe").transform.position.x > x + 0.5f);
	}

	[Fact]
	public void PauseStopsTimeUntilContinueAndLeadsBackToTheMenu()
	{
		using Game game = new Game("MainStage");
		game.Play("wait 6", "tap NabeSurprise", "wait 0.02");
		Assert.Equal(new Vector2(0.5f, 0.5f), Find("NabeziziFace").renderer.material.mainTextureOffset);
		// The pause is expected to set timeScale to 0; Step multiplies each frame's time by it, so
		// Time.time and every Rigidbody stay put through the 2 s wait.
		game.Play("tap Time");
		float paused = Time.time;
		Vector3 item = GameObject.FindWithTag("FCallot").transform.position;
		game.Play("wait 2");
		Assert.Equal(paused, Time.time);
		Assert.Equal(item, GameObject.FindWithTag("FCallot").transform.position);
		game.Play("tap Continue");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("Continue"));
		game.Play("key Escape");
		Assert.Equal(0, Time.timeScale);
		Has(game.Play("tap BackToMenu"), "scene DifficultySelect");
		// Leaving through the menu must restore timeScale 1, or the next scene would never
		// advance.
		Assert.Equal(1, Time.timeScale);
		Lacks(game.Play("wait 10"), "scene MainStage");
	}

	[Fact]
	public void EndlessScoresEachCatchCountsLapsAndRanksTheFinalScore()
	{
		using Game game = new Game("MainStage", "SelectLevel=4 openLevel=4 Nabezizi_Rank1=500 Nabezizi_Rank2=100");
		string first = game.Catch(20, () => GuiDisplay.score > 0, "FCallot", "FOnion", "FPoteto", "FMeet");
		Has(first, "text ScorePlus :" + GuiDisplay.score);
		Has(first, "text GetObjGui " + GuiDisplay.score);
		float speed = FallObjectControl.moveSpeedMin[4], fastest = speed;
		// Bugs low on the screen are squashed while waiting, and the fastest fall speed seen is
		// kept so it can be compared with the starting one.
		Assert.True(game.Until(() =>
		{
			if (Bug()) game.Play("tap FGoki");
			fastest = Math.Max(fastest, FallObjectControl.moveSpeedMin[4]);
			return game.All.Contains("text LevelText <=>=?2");
		}, 45));
		Assert.True(fastest > speed);
		game.Catch(120, () => GameControl.isGameOver, "FCallot", "FOnion", "FPoteto", "FMeet");
		int score = GuiDisplay.score;
		// A score above the saved 500 takes first place, pushing the two saved ranks down one
		// place each.
		Assert.InRange(score, 501, 100000);
		game.Play("wait 1");
		string over = game.All;
		Has(over, "ranking get_point " + score);
		// Printed text shows each newline as a backslash and n, hence the escaped form here.
		Has(over, "text GameControl JKLMN\\n" + score + "\\n\\nHIJKLMN\\n" + score);
		Has(over, "text ScoreDisplay Score ： " + score);
		Assert.Equal(new[] { score, 500, 100 }, new[] { 1, 2, 3 }.Select(i => game.Pref("Nabezizi_Rank" + i)));
	}

	// The first bug, once it is below the clock and the buttons at the top.
	static GameObject Bug() => GameObject.FindGameObjectsWithTag("FGoki").FirstOrDefault(b => b.transform.position.z < 3.5f);

	[Fact]
	public void LoadingSceneLoadsTheKitchen()
	{
		using Game game = new Game("Loading");
		Has(game.Play("wait 0.1"), "scene MainStage");
	}

	[Fact]
	public void ClosingTheAppKeepsTheChosenLevelForTheNextStart()
	{
		using Game game = new Game("DifficultySelect", "openLevel=2");
		// The quit command must save the level chosen by the swipe, read back as SelectLevel=1,
		// and the restart is expected to open at it.
		game.Play("wait 1", "swipe -30", "wait 1", "tap Stage1", "quit");
		Assert.Equal(1, game.Pref("SelectLevel"));
		game.Restart("DifficultySelect");
		game.Play("wait 1");
		Assert.True(Find("RedPepper2") && !Find("RedPepper3"));
	}
}
