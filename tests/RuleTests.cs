// The rules that the jobs rest on: where a slip would give the player a wrong result.
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Each test starts a Game on a scene with optional preferences, drives it with Play commands, then
/// checks the text that Play returns and the static game state.
/// </summary>
public class RuleTests
{
	[Fact]
	public void EndlessScoreTakesItsPlaceInTheTopTenAndTheLowestDrops()
	{
		// Seeds ten ranks falling by 100, from Nabezizi_Rank1=1000 down to Nabezizi_Rank10=100.
		string ranks = string.Join(" ", Enumerable.Range(1, 10).Select(i => "Nabezizi_Rank" + i + "=" + (1100 - i * 100)));
		using Game game = new Game("MainStage", "SelectLevel=4 openLevel=4 " + ranks);
		game.Play("wait 5");
		// 750 sits between 800 and 700, so it takes fourth place and the old tenth score of 100
		// drops off, leaving 200 as rank ten.
		GuiDisplay.score = 750;
		GameControl.isGameOver = true;
		string over = game.Play("wait 0.1");
		Has(over, "ranking get_point 750");
		Assert.Equal(new[] { 1000, 900, 800, 750, 700, 600, 500, 400, 300, 200 }, GameSetting.nabezizi_Ranking);
		Assert.Equal(200, game.Pref("Nabezizi_Rank10"));

		game.Restart("MainStage");
		game.Play("wait 5");
		// 50 is below the lowest kept score of 200, so the list must not change.
		GuiDisplay.score = 50;
		GameControl.isGameOver = true;
		game.Play("wait 0.1");
		Assert.Equal(new[] { 1000, 900, 800, 750, 700, 600, 500, 400, 300, 200 }, GameSetting.nabezizi_Ranking);
	}

	[Fact]
	public void OnlyClearingTheHighestUnlockedLevelUnlocksTheNext()
	{
		using Game game = new Game("MainStage", "SelectLevel=1 openLevel=3");
		game.Play("wait 5");
		// Clearing level 1 while openLevel is 3 must play the clear sound but leave openLevel at
		// 3.
		GuiDisplay.NeedCallotCounter = GuiDisplay.NeedOnionCounter = 0;
		Has(game.Play("wait 0.1"), "sound clearSound 0.6");
		Assert.Equal(3, game.Pref("openLevel"));

		// Level 3 is the highest unlocked, so clearing it must raise openLevel to 4.
		Replay(game, 3);
		game.Play("wait 5");
		GuiDisplay.NeedCallotCounter = GuiDisplay.NeedOnionCounter = GuiDisplay.NeedPotetoCounter = GuiDisplay.NeedMeetCounter = 0;
		Has(game.Play("wait 0.1"), "prefs openLevel=4");
	}

	[Fact]
	public void NeededCountsFollowTheLevelAndAllOfThemMustReachZero()
	{
		// Needed carrot, onion, potato and meat counts for levels 0 to 4; level 4 needs none of
		// them.
		int[][] counts = { new[] { 30, 0, 0, 0 }, new[] { 20, 20, 0, 0 }, new[] { 15, 15, 15, 0 }, new[] { 10, 10, 10, 10 }, new[] { 0, 0, 0, 0 } };
		using Game game = new Game("MainStage");
		for (int level = 0; level <= 4; level++)
		{
			Replay(game, level);
			Assert.Equal(counts[level], new[] { GuiDisplay.NeedCallotCounter, GuiDisplay.NeedOnionCounter, GuiDisplay.NeedPotetoCounter, GuiDisplay.NeedMeetCounter });
		}
		// The loop ends on level 4, where every count is already zero, yet a minute of play must
		// not clear it.
		game.Play("wait 60");
		Assert.False(GameControl.isGameClear);

		Replay(game, 1);
		game.Play("wait 5");
		// Level 1 needs carrots and onions, so zeroing carrots alone must not clear the round.
		GuiDisplay.NeedCallotCounter = 0;
		game.Play("wait 1");
		Assert.False(GameControl.isGameClear);
		GuiDisplay.NeedOnionCounter = 0;
		game.Play("wait 0.1");
		Assert.True(GameControl.isGameClear);

		Replay(game, 0);
		game.Play("wait 5");
		// A round that is already lost must not become a clear when its last count reaches zero.
		GameControl.isGameOver = true;
		GuiDisplay.NeedCallotCounter = 0;
		game.Play("wait 1");
		Assert.False(GameControl.isGameClear);
	}

	// That level chosen, the app closed and started again in the kitchen.
	static void Replay(Game game, int level)
	{
		// The level is set before the restart so that the new round starts on it.
		GameSetting.GameLevel = level;
		game.Play("quit");
		game.Restart("MainStage");
	}

	[Fact]
	public void SoundOptionTurnsTheSoundOffAndOnAgain()
	{
		using Game game = new Game("TopMenu", "SoundSetting=1");
		game.Play("wait 1");
		// SoundSetting=1 starts muted; the tap stores 0 in prefs, while SoundSetting() then
		// reports 1 and the volume comes back to 1.
		Assert.Equal(0, Find("Main Camera").audio.volume);
		Has(game.Play("tap SoundOption"), "prefs SoundSetting=0");
		Assert.Equal(1, GameSetting.SoundSetting());
		Assert.Equal(1, Find("Main Camera").audio.volume);
		// With sound on, the button texture is offset half its height upward.
		Assert.Equal(Vector2.up * 0.5f, Find("SoundOption").renderer.sharedMaterial.mainTextureOffset);
		Has(game.Play("tap SoundOption"), "prefs SoundSetting=1");
		Assert.Equal(0, GameSetting.SoundSetting());
		Assert.Equal(0, Find("Main Camera").audio.volume);
	}

	[Fact]
	public void MozyaGoesOnlyAtTheThirteenthTap()
	{
		using Game game = new Game("MainStage", "SelectLevel=3");
		// Taps each FGoki closer than z 3.5, skipping while nabePause is set, until a Mozya
		// appears within the Until limit of 120.
		game.Play("tilt -1");
		Assert.True(game.Until(() =>
		{
			GameObject bug = GameObject.FindGameObjectsWithTag("FGoki").FirstOrDefault(b => b.transform.position.z < 3.5f);
			if (bug && !PlayerControl.nabePause) game.Play("tap FGoki");
			return GameObject.FindWithTag("Mozya");
		}, 120));
		Assert.True(game.Until(() => !PlayerControl.nabePause, 5));
		// After twelve taps that each play the touch sound, the count reads 1 and the Mozya is
		// still there; the thirteenth tap kills it and the count reads 13.
		for (int i = 0; i < 12; i++) Has(game.Play("tap Mozya"), "sound mozyaTouchSound 0.5");
		Assert.Equal(1, TouchObjectAction.mozyaTouchCount);
		Assert.True(GameObject.FindWithTag("Mozya"));
		string gone = game.Play("tap Mozya", "wait 0.1");
		Has(gone, "sound mozyaDieSound 0.7");
		Assert.Null(GameObject.FindWithTag("Mozya"));
		Assert.Equal(13, TouchObjectAction.mozyaTouchCount);
	}

	[Fact]
	public void LockedLevelsCannotBeStartedNorTheRankingOpened()
	{
		using Game game = new Game("DifficultySelect", "SelectLevel=3 openLevel=1");
		// With openLevel=1 and SelectLevel=3, none of these taps may start a round, fade out, show
		// Tutorial4 or open the ranking.
		string tapped = game.Play("wait 1", "tap Stage1", "tap Curry1", "tap Ranking", "wait 3");
		Lacks(tapped, "sound startButtonSound 0.4");
		Lacks(tapped, "scene Ranking");
		Assert.False(Find("FadeOut") || Find("Tutorial4"));
	}

	[Fact]
	public void LeavingTheAppPausesAndRetryStartsTheRoundAgain()
	{
		using Game game = new Game("MainStage");
		game.Play("wait 5", "suspend");
		// Suspending stops time and shows Retry; tapping Retry reloads MainStage with time back at
		// 1.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("Retry"));
		Has(game.Play("tap Retry"), "scene MainStage");
		Assert.Equal(1, Time.timeScale);
		GameControl.isGameOver = true;
		// Once the round is over, tapping Time and pressing Menu must leave time running.
		game.Play("wait 5", "tap Time", "key Menu");
		Assert.Equal(1, Time.timeScale);
	}
}
