using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, played through the example's scene and commands.
public class JobTests {
	/// <summary>
	/// Returns the saved counts in the order Anar, Laxmi, Rocket, Sutli, Lad, and every expected
	/// array below follows that order.
	/// </summary>
	static int[] Counts() {
		return new[] { "Anar", "Laxmi", "Rocket", "Sutli", "Lad" }.Select(SaveManager.getCrackerCount).ToArray();
	}

	[Fact]
	public void StartBackFillsTheStatisticsOnceAfterAnUpdate() {
		// The saved zeros override the 1s that Play.Start writes for both update flags, so this
		// start runs the back-fill as the first start after an update.
		Play.Start(Play.NoApi, ("CurrentUnlockedLevel", 3), ("FirstAfterUpdate", 0), ("FirstAfterUpdateLadIssue", 0));
		// Levels 1-3 target Anar x1, Laxmi x3, Rocket x2, Sutli x1; Lad becomes their average, (1+3+2+1)/4.
		Assert.Equal(new[] { 1, 3, 2, 1, 1 }, Counts());
		// A second scene on the same saved values must leave the counts as they are, because each
		// flag answers true only once.
		new GameScene(Play.NoApi);
		Assert.Equal(new[] { 1, 3, 2, 1, 1 }, Counts());
	}

	[Fact]
	public void AWonLevelSavesStarsUnlocksTheNextAndPostsItsCounts() {
		WebApi api = Play.Api(out string url);
		// With DisplayInstructionOnce at 0, the play tap opens the help screen before the level.
		GameScene s = Play.Start(url, ("DisplayInstructionOnce", 0));
		s.Do("UILandingPlayTapped");
		Assert.Equal(ScreenName.HelpScreen, s.Gui.ScreenState);
		s.Do("SetLevelDetails");
		Assert.Equal("Level 1", s.Gui.LevelNumber.text);
		Play.Win(s);
		// Once the last target is burst, no more crackers come and taps cost no life.
		GameManager g = GameManager.Instance;
		Object.Instantiate(g.PrefabOfBalloons[(int)g.Targetballoon1 - 1]);
		s.Do("wait 0.1");
		// These are the crackers present now, so any cracker that appears after the waits below
		// would be one spawned after the win.
		CrackerManager[] shown = Play.Crackers();
		Play.TapFirst(s, c => c.TapFlag && c.CrackerColorsForSelection == g.Targetballoon1);
		s.Do("wait 3");
		// LifeCounter stays at its starting 4, so the tap on the extra cracker cost no life.
		Assert.Equal(4, s.Gui.LifeCounter);
		Assert.Empty(Play.Crackers().Except(shown));
		s.Do("wait 3");
		api.Stop();
		Assert.True(s.Gui.LevelCompletion.activeSelf);
		Assert.Equal("Level 1 Completed", s.Gui.LevelCompleted.text);
		// Stars depend on the time taken (see the star theory), so only the range is checked.
		Assert.InRange(SaveManager.GetLevelStars(1), 1, 5);
		Assert.Equal(2, SaveManager.GetCurrentUnlockedLevel());
		Assert.Equal(2, LevelManager.Instance.selectedLevel.LevelNo);
		Assert.Equal(new[] { 1, 1, 0, 0, 1 }, Counts());
		Assert.Equal(1, SaveManager.getLastPostedCount("Laxmi"));
		Assert.Equal(1, SaveManager.getLastPostedCountForGlobal("Laxmi"));
		Assert.Equal("level_1", LeaderboardManager.Instance.Unlocked.Last());
		Assert.Equal("interstitial shown", InterstitialAdManager.Instance.Asked.Last());
	}

	[Fact]
	public void TapsOnAFinishedColourCostLivesAndTheLastFailsTheLevelWithItsAds() {
		GameScene s = Play.Level(1);
		CrackerColors first = GameManager.Instance.Targetballoon1;
		// After this tap the first target colour needs no more crackers, so every further tap on
		// that colour is a wrong one.
		Play.TapFirst(s, c => c.TapFlag && c.CrackerColorsForSelection == first);
		// Each wrong tap lowers LifeCounter by one from 4 and disables the Penalty image at the
		// new count; the first leaves 3 and turns off Penalty[3].
		for (int lives = 3; lives >= 1; lives--) {
			Assert.True(Play.TapFirst(s, c => c.TapFlag && c.CrackerColorsForSelection == first).CrossSign.activeSelf);
			Assert.Equal(lives, s.Gui.LifeCounter);
			Assert.False(s.Gui.Penalty[lives].enabled);
		}
		// The ad requests made so far are skipped, so only those caused by the failure are
		// compared.
		int asked = InterstitialAdManager.Instance.Asked.Count;
		Play.TapFirst(s, c => c.TapFlag && c.CrackerColorsForSelection == first);
		s.Do("wait 1");
		Assert.True(s.Gui.LevelFailure.activeSelf);
		Assert.Equal("Level 1 Failed", s.Gui.LevelFailed.text);
		Assert.Empty(Play.Crackers());
		Assert.Equal(new[] { "banner shown", "interstitial shown" }, InterstitialAdManager.Instance.Asked.Skip(asked));
		Assert.Equal("Level 1 Failed", GoogleAnalytics.instance.Screens.Last());
		Assert.Equal(1, SaveManager.getCrackerCount("Anar"));
		s.Do("UILvlFailTryAgainTapped");
		Assert.True(s.Gui.InGame.activeSelf);
		// Trying again restores the full 4 lives.
		Assert.Equal(4, s.Gui.LifeCounter);
	}

	[Fact]
	public void PauseFreezesTheRoundResumeCountsDownAndExitEndsIt() {
		GameScene s = Play.Level(1);
		// Four seconds lets crackers appear before the pause.
		s.Do("wait 4");
		s.Do("key escape");
		Assert.Equal(ScreenName.ResumeScreen, s.Gui.ScreenState);
		float[] heights = Play.Crackers().Select(c => c.transform.position.y).ToArray();
		string time = s.Gui.TimerText.text;
		s.Do("wait 5");
		// Unchanged heights and timer after 5 seconds show that the pause stops both the crackers'
		// movement and the countdown.
		Assert.Equal(heights, Play.Crackers().Select(c => c.transform.position.y));
		Assert.Equal(time, s.Gui.TimerText.text);
		s.Do("UIResumeTapped");
		// The resume countdown starts at 3 and reads 1 two seconds later; after 4 seconds play is
		// back.
		Assert.Equal("3", s.Gui.TimerAfterResume.text);
		s.Do("wait 2");
		Assert.Equal("1", s.Gui.TimerAfterResume.text);
		s.Do("wait 2");
		Assert.True(s.Gui.InGame.activeSelf);
		Assert.NotEqual(time, s.Gui.TimerText.text);
		// Sends OnApplicationPause(true), as when the app leaves, which brings up the resume
		// screen.
		s.Do("apppause on");
		Assert.True(s.Gui.ResumeScreen.activeSelf);
		s.Do("UIExitOnResumeTapped");
		Assert.True(s.Gui.LandingScreen.activeSelf);
		// Assert.Null would see the live reference; the overloaded == treats the destroyed
		// GameManager as null, so this shows that exiting destroyed it.
		Assert.True(GameManager.Instance == null);
		Assert.Empty(Play.Crackers());
	}

	[Fact]
	public void LevelsScreenShowsUnlockedLevelsWithStarsAndStartsTheTappedOne() {
		// Levels 1 to 3 are unlocked, and 4 stars are saved for level 1.
		GameScene s = Play.Start(Play.NoApi, ("CurrentUnlockedLevel", 3), ("LevelStars1", 4));
		s.Do("UILandingLevelsTapped");
		Assert.Equal(new[] { true, true, true, false }, s.Gui.LevelSelection.Take(4).Select(b => b.interactable));
		// With LevelStars1 at 4, the first button's rating shows the "4 stars" sprite.
		Assert.Equal("4 stars", s.Gui.LevelSelection[0].gameObject.GetComponent<Rating>().Stars.sprite.name);
		GameObject[] stages = LevelManager.Instance.Stages;
		s.Do("UILevelsNextStageTapped");
		Assert.True(stages[1].activeSelf && !stages[0].activeSelf && !s.Gui.NextLevels.enabled);
		s.Do("UILevelsPreviousStageTapped");
		Assert.True(stages[0].activeSelf && !stages[1].activeSelf && !s.Gui.PreviousLevels.enabled);
		// Level 2 is unlocked, so tapping it goes straight into the game.
		s.Do("LockedLevelTapped 2");
		Assert.Equal(ScreenName.InGame, s.Gui.ScreenState);
		Assert.Equal("Level 2", s.Gui.LevelNumber.text);
	}

	[Fact]
	public void ArcadeScoresGoodTapsPlasticCostsLivesAndTheEndKeepsTheHighest() {
		GameScene s = Play.Start();
		s.Do("UIArcadeTapped");
		Assert.True(s.Gui.ArcadeInGame.activeSelf);
		// A tap on a cracker that is not plastic adds 1 to the score.
		Play.TapFirst(s, c => c.TapFlag && c.tag != "Plastic");
		Assert.Equal("1", s.Gui.ArcadeScr.text);
		// Each plastic tap takes one of the 4 lives, and the fourth ends the round.
		for (int lives = 3; lives >= 1; lives--) {
			Play.TapFirst(s, c => c.tag == "Plastic");
			Assert.Equal(lives, s.Gui.ArcadeLifeCounter);
		}
		Play.TapFirst(s, c => c.tag == "Plastic");
		Assert.Equal(ScreenName.ArcadeEnd, s.Gui.ScreenState);
		Assert.True(s.Gui.ArcadeLevelFailure.activeSelf);
		Assert.Equal("1", s.Gui.ArcadeLvlCompletionScr.text);
		Assert.Equal("1", s.Gui.ArcadeHighestScore.text);
		s.Do("UILvlFailTryAgainTappedArcade");
		Assert.Equal("0", s.Gui.ArcadeScr.text);
		// After the retry, 61 seconds lets the time run out with a score of 0; the highest stays 1
		// because 0 is lower.
		s.Do("wait 61");
		Assert.Equal(ScreenName.ArcadeEnd, s.Gui.ScreenState);
		Assert.Equal("0", s.Gui.ArcadeLvlCompletionScr.text);
		Assert.Equal("1", s.Gui.ArcadeHighestScore.text);
	}

	[Fact]
	public void StatisticsShowOwnCountsPollutionAndTheSharedTotals() {
		// The shared totals are Anar 100 and Rocket 25, 125 in all, against this player's 60 + 40
		// + 30 + 20 + 25 = 175.
		WebApi api = Play.Api(out string url, "{\"Anar\":100,\"Rocket\":25,\"Laxmi\":0,\"Sutli\":0,\"Lad\":0}");
		GameScene s = Play.Start(url, ("Anar", 60), ("Rocket", 40), ("Laxmi", 30), ("Sutli", 20), ("Lad", 25));
		s.Do("StatisticsOnClick");
		api.Stop();
		Assert.Equal("60", s.Gui.Anar.text);
		// 175 and 125 fireworks make 3.5 and 2.5, rounded half to even.
		Assert.Equal("4", s.Gui.PollutionCount.text);
		Assert.Equal("100", s.Gui.GAnar.text);
		Assert.Equal("2", s.Gui.GPollutionCount.text);
		s.Do("UIStatisticsBackTapped");
		Assert.True(s.Gui.LandingScreen.activeSelf && !s.Gui.StatisticsUi.activeSelf);
	}

	[Fact]
	public void PostedGainsAddToTheSharedTotalsAndAFailedPostKeepsThem() {
		// With Anar at 7 and 2 already posted, a gain of 5 waits to be posted.
		GameScene s = Play.Start(Play.NoApi, ("Anar", 7), ("LastPostedAnar", 2));
		GlobalDataManager.Instance.PostCrackersData();
		s.Do("wait 0.1");
		// The post to NoApi fails, so the last posted count stays at 2.
		Assert.Equal(2, SaveManager.getLastPostedCount("Anar"));
		WebApi api = Play.Api(out string url, "{\"Anar\":100,\"Rocket\":0,\"Laxmi\":0,\"Sutli\":0,\"Lad\":0}");
		GlobalDataManager.Instance.ApiUrl = url;
		GlobalDataManager.Instance.PostCrackersData();
		// A count saved while the post awaits its reply is left for the next post.
		SaveManager.setCrackerCount("Anar", 3);
		s.Do("wait 0.1");
		// The last posted count becomes the 7 that was sent, not the 10 reached after the extra 3.
		Assert.Equal(7, SaveManager.getLastPostedCount("Anar"));
		Assert.Equal(105, SaveManager.getLastPostedCountForGlobal("Anar"));
		// Another client adds 10 directly, and GetCrackersData then reads the total 115.
		new WWW(url + "CBUpdateData?Parameters[0]=@AnarValue~~10");
		GlobalDataManager.Instance.GetCrackersData();
		s.Do("wait 0.1");
		api.Stop();
		Assert.Equal(115, SaveManager.getLastPostedCountForGlobal("Anar"));
	}

	[Fact]
	public void SoundSettingIsSavedAndAppliedAtTheNextStart() {
		GameScene s = Play.Start();
		s.Do("UILandingSoundTapped");
		// Muting saves the sound state and pauses the AudioListener at once.
		Assert.True(SaveManager.GetSoundState() && AudioListener.pause);
		// The listener is reset by hand, so the next assert shows that the new scene applied the
		// saved state.
		AudioListener.pause = false;
		s = new GameScene(Play.NoApi);
		Assert.True(AudioListener.pause);
		// MuteUnmute[1] is the sprite that matches the saved muted state.
		Assert.Same(s.Gui.MuteUnmute[1], s.Gui.UILandingSound.image.sprite);
	}

	[Fact]
	public void HelpRhymesAndModeScreensPageAndGoBack() {
		GameScene s = Play.Start();
		s.Do("UIHelpScreenShow");
		s.Do("UIHelpNextTapped");
		Assert.True(s.Gui.HelpScreen2.activeSelf && !s.Gui.HelpScreen1.activeSelf);
		s.Do("UIHelpPreviousTapped");
		Assert.True(s.Gui.HelpScreen1.activeSelf && !s.Gui.HelpScreen2.activeSelf);
		s.Do("UILandingScreenShow");
		s.Do("UILandingRhymesTapped");
		s.Do("UIRhymeVideoTapped");
		Assert.True(s.Gui.VideoSection.activeSelf && !s.Gui.AudioSection.activeSelf);
		s.Do("UIRhymeAudioTapped");
		Assert.True(s.Gui.AudioSection.activeSelf && !s.Gui.VideoSection.activeSelf);
		s.Do("UIRhymeBackTapped");
		Assert.True(s.Gui.LandingScreen.activeSelf && !s.Gui.Rhymes.activeSelf);
		s.Do("LandingModeTapped");
		Assert.Equal(ScreenName.ModeScreen, s.Gui.ScreenState);
		s.Do("UIModeScreenBackTapped");
		Assert.True(s.Gui.LandingScreen.activeSelf && !s.Gui.ModeScreen.activeSelf);
	}

	[Fact]
	public void FacebookShareShowsItsOutcomeForTwoSeconds() {
		GameScene s = Play.Start();
		// Posts decides whether the share succeeds, and so which status text appears.
		FacebookManager.Instance.Posts = true;
		s.Do("UIFacebookTapped");
		Assert.True(s.Gui.FBMessage.activeSelf);
		Assert.Equal("Photo Posted on Facebook", s.Gui.FBStatus.text);
		s.Do("wait 2");
		Assert.False(s.Gui.FBMessage.activeSelf);
		FacebookManager.Instance.Posts = false;
		s.Do("UIFacebookTapped");
		Assert.Equal("Failed to Post on Facebook", s.Gui.FBStatus.text);
	}

	[Fact]
	public void SlingModeLevelEndsSlingModeWhenTimeRunsOut() {
		GameScene s = Play.Start();
		s.Do("SlingMode");
		Assert.True(s.Gui.isSlingMode);
		Assert.Equal(ScreenName.InGame, s.Gui.ScreenState);
		// Waiting 61 seconds runs out the level's time, which fails the level and turns sling mode
		// off.
		s.Do("wait 61");
		Assert.True(s.Gui.LevelFailure.activeSelf);
		Assert.False(s.Gui.isSlingMode);
	}
}

// The rules the jobs rest on.
public class RuleTests {
	// Bursts the last target after the given seconds and lets the round end.
	static GameManager Finish(GameScene s, int taken) {
		GameManager g = GameManager.Instance;
		// Leaves TimeLimit - taken on the timer, as though the given number of seconds had passed.
		g.timer = LevelManager.Instance.selectedLevel.TimeLimit - taken;
		// With one target left, the burst below is the last one and completes the level.
		g.BallonCount = 1;
		Transform cracker = Object.Instantiate(g.PrefabOfBalloons[(int)g.Targetballoon1 - 1]);
		g.DestroyBalloonAndCheckLevelCompletion(g.Targetballoon1, (CrackerManager)cracker.gameObject.GetComponent(typeof(CrackerManager)));
		// Six seconds lets the completion screen, the saves and the posting run.
		s.Do("wait 6");
		return g;
	}

	/// <summary>
	/// The boundary pairs give the bands: up to 30 seconds earns 5 stars, 31 to 36 earn 4, 37 to 42
	/// earn 3, 43 to 50 earn 2, and 51 to 60 earn 1.
	/// </summary>
	[Theory]
	[InlineData(30, 5)]
	[InlineData(31, 4)]
	[InlineData(36, 4)]
	[InlineData(37, 3)]
	[InlineData(42, 3)]
	[InlineData(43, 2)]
	[InlineData(50, 2)]
	[InlineData(51, 1)]
	[InlineData(60, 1)]
	public void StarsFollowTheTimeTakenAndOnlyABetterResultIsSaved(int taken, int stars) {
		GameScene s = Play.Level(1, ("LevelStars1", 3));
		Assert.Equal(stars, Finish(s, taken).LevelStars);
		// With 3 stars saved, a result of 5 or 4 replaces them and a result of 2 or 1 leaves 3,
		// hence Max(stars, 3).
		Assert.Equal(System.Math.Max(stars, 3), SaveManager.GetLevelStars(1));
	}

	[Fact]
	public void FinishingTheLastLevelHidesNextAndStartsOverAtLevelOne() {
		// Finishing level 60 hides Next, shows the enjoy text and sets the current level back to
		// 0, so level 1 is selected.
		GameScene s = Play.Level(60);
		Finish(s, 10);
		Assert.False(s.Gui.Nextlvlbtn.activeSelf);
		Assert.True(s.Gui.EnjoyText.activeSelf);
		Assert.Equal(0, SaveManager.GetCurrentLevel());
		Assert.Equal(1, LevelManager.Instance.selectedLevel.LevelNo);
	}

	[Fact]
	public void SavedCountsAddUpLevelsUnlockOnlyForwardAndOneTimeFlagsAnswerOnce() {
		Play.Fresh();
		// setCrackerCount adds to the saved count: 2 and then 3 give 5.
		SaveManager.setCrackerCount("Anar", 2);
		SaveManager.setCrackerCount("Anar", 3);
		Assert.Equal(5, SaveManager.getCrackerCount("Anar"));
		// SetCurrentLevel moves the current level either way, but the unlocked level only rises:
		// after 4 and then 2, current is 2 and unlocked stays 4.
		SaveManager.SetCurrentLevel(4);
		SaveManager.SetCurrentLevel(2);
		Assert.Equal(2, SaveManager.GetCurrentLevel());
		Assert.Equal(4, SaveManager.GetCurrentUnlockedLevel());
		// After Fresh, each one-time flag reads true on the first call and false on every later
		// call.
		Assert.Equal(new[] { true, false }, new[] { SaveManager.isFirstAfterUpdate(), SaveManager.isFirstAfterUpdate() });
		Assert.Equal(new[] { true, false }, new[] { SaveManager.IsFirstAfterUpdateLadIssue(), SaveManager.IsFirstAfterUpdateLadIssue() });
	}
}
