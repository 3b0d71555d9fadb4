/*
 * Plays areas through the commands a player would send and stands in for the shooting by setting
 * LevelsController fields and calling its check. It then reads the HUD, the dialogs and the saved
 * PrefsManager values. Wait commands advance simulated time, so star loss, the 1.5 s win delay,
 * the 0.5 s death delay and the one-second pause are pinned to within a tenth of a second.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest {
	[Fact]
	public void AnAreaStartsWithTheSavedGunItsFirstWaveAndMessageThenItsClockRuns () {
		PrefsManager.setSelectedGun (3);
		PrefsManager.setCurrentLevelStatus (1, PrefsManager.unLocked);
		// The steps of Play without the final Start, so the start dialog is still up and the HUD
		// shows its opening values.
		Run ("MainUIController OnClickPlay", "MainUIController OnClickGunSelectionPlay", "LevelSelection1 loadLevel", "wait 0.04");
		Assert.Equal ("Take your time, and spare the villagers", TextOf ("startLevelText"));
		Assert.Equal ("gunsScope3", Shown ("ZoomImage").GetComponent<Image> ().sprite.name);
		Assert.Equal ("5/30", TextOf ("ammoText"));
		Assert.Equal (10, Shown ("ourPlayer").transform.position.x);
		Assert.Equal (Shown ("playerStartPosition").transform.rotation, Shown ("ourPlayer").transform.rotation);
		Assert.NotNull (Shown ("levelsWave0"));
		Assert.Null (Shown ("levelsWave1"));
		// Before the start: wave 1, three enemies, full health, a quota of two headshots and a
		// clock at 0.
		Assert.Equal (new[] { "1", "3", "100", "2", "0" }, new[] { "hudWaveText", "hudEnemyText", "playerHealthText", "hudHeadshotText", "hudTimeText" }.Select (t => TextOf (t)));
		Assert.NotNull (Shown ("hudLevelStar2"));
		// hitPoints 40 of 100 shows as 40 in the text and as a fill of 0.4.
		Run ("UIController OnCLickLevelStart", "set FPSPlayer hitPoints 40", "wait 2");
		Assert.Null (Shown ("levelsStartDialog"));
		Assert.Equal ("3", TextOf ("hudTimeText"));
		Assert.Equal ("40", TextOf ("playerHealthText"));
		Assert.Equal (0.4f, Shown ("playerHealthImage").GetComponent<Image> ().fillAmount);
	}

	[Fact]
	public void ATimeTrialLosesAStarAtEachStarTimeAndEndsWhenItRunsOut () {
		// Area 0 is a time trial from 59: the stars drop between 18.5 and 20.5 s and again by 40.5
		// s, and the clock runs out between 40.5 and 60.5 s, which gives the speed message.
		Play (0);
		LevelsController level = Find<LevelsController> ();
		Assert.Equal ("59", TextOf ("hudTimeText"));
		Run ("wait 18.5");
		Assert.Equal (3, level.levelsStar);
		Run ("wait 2");
		Assert.Equal (2, level.levelsStar);
		Assert.Null (Shown ("hudLevelStar2"));
		Run ("wait 20");
		Assert.Equal (1, level.levelsStar);
		Assert.Null (Shown ("gameOverDialog"));
		Run ("wait 20");
		Assert.Equal ("You Need To Be More Fast", TextOf ("gameOverMessage"));
	}

	[Fact]
	public void FreeTimeLosesAStarAtEachStarTimeAsItCountsUp () {
		// Area 1 counts up instead, and it loses its stars somewhere before 30.5 s and before 60.5
		// s.
		Play (1);
		LevelsController level = Find<LevelsController> ();
		Run ("wait 30.5");
		Assert.Equal (2, level.levelsStar);
		Run ("wait 30");
		Assert.Equal (1, level.levelsStar);
	}

	[Fact]
	public void NoStarsLeftEndsTheGame () {
		Play (0);
		Run ("set LevelsController levelsStar 0", "wait 1");
		Assert.Equal ("Try Not To Hit Freindly", TextOf ("gameOverMessage"));
	}

	[Fact]
	public void ClearingTheLastWaveWithTheQuotaWinsTheAreaAndSavesIt () {
		Play (0);
		// Clearing the first wave brings in the second, with two enemies.
		Run ("set LevelsController wavesEnemy 0", "LevelsController checkIsLevelComplete");
		Assert.NotNull (Shown ("levelsWave1"));
		Assert.Equal ("2", TextOf ("hudEnemyText"));
		// The win dialog is still hidden at 1.4 s and is up by 1.5 s.
		Run ("set LevelsController levelsHeadshot 2", "set LevelsController wavesEnemy 0", "LevelsController checkIsLevelComplete", "wait 1.4");
		Assert.Null (Shown ("levelCompleteDialog"));
		Run ("wait 0.1");
		// 3 stars x 100 + 2 headshots x 100 + 2 friendlies x 50
		Assert.Equal ("600", TextOf ("CashText"));
		// The 600 earned is added to the 5000 start.
		Assert.Equal (5600, PrefsManager.getTotalCash ());
		Assert.Equal ("1 sec", TextOf ("usedTimeText"));
		Assert.Equal ("2", TextOf ("headshotText"));
		Assert.NotNull (Shown ("playerLevelStar2"));
		Assert.NotNull (Shown ("popup"));
		Assert.Equal (3, PrefsManager.getLevelsStars (0));
		Assert.Equal (PrefsManager.completed, PrefsManager.getLevelCompleteStatus (0));
		Assert.Equal (1, PrefsManager.getLevelBestTime (0));
		Assert.Equal (PrefsManager.unLocked, PrefsManager.getCurrentLevelStatus (1));
	}

	[Fact]
	public void TheBestTimeIsKeptUntilItIsBeaten () {
		// This run takes 4 s (3 s plus the win's delay), the next 6 s, which leaves the 4, and the
		// last 1 s, which beats it.
		Play (0);
		Run ("wait 3");
		ClearWaves ();
		Run ("UIController OnCLickHome");
		Play (0);
		Run ("wait 5");
		ClearWaves ();
		Assert.Equal (4, PrefsManager.getLevelBestTime (0));
		Run ("UIController OnCLickHome");
		Play (0);
		ClearWaves ();
		Assert.Equal (1, PrefsManager.getLevelBestTime (0));
	}

	[Fact]
	public void ShortOfTheHeadshotQuotaTheAreaIsLost () {
		Play (0);
		// One headshot, short of the quota of two, loses the area even with both waves cleared.
		ClearWaves (1);
		Assert.Equal ("Take 1 Enemy With Headshot", TextOf ("gameOverMessage"));
		Assert.Null (Shown ("levelCompleteDialog"));
	}

	[Fact]
	public void DeathEndsTheGameHalfASecondLater () {
		Play (0);
		// The game over dialog is still hidden at 0.4 s and is up by 0.5 s.
		Run ("set FPSPlayer hitPoints 0", "LevelsController LevelFaild", "wait 0.4");
		Assert.Null (Shown ("gameOverDialog"));
		Run ("wait 0.1");
		Assert.Equal ("Next Time Be Ready", TextOf ("gameOverMessage"));
	}

	[Fact]
	public void PauseStopsTimeASecondLaterAndResumeRunsItAgain () {
		Play (0);
		// Pausing shows the sensitivity slider at 0.5, and the clock is read once time has
		// stopped, a second later.
		Run ("UIController OnCLickPause");
		Assert.Equal (0.5f, Shown ("sensitivitySlider").GetComponent<Slider> ().value);
		Run ("wait 1.1");
		string time = TextOf ("hudTimeText");
		Run ("wait 3");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (time, TextOf ("hudTimeText"));
		Run ("UIController OnCLickUnPause", "wait 2");
		Assert.Null (Shown ("pauseDialog"));
		Assert.NotEqual (time, TextOf ("hudTimeText"));
		// Resumed before time stopped: it stays running.
		Run ("UIController OnCLickPause", "UIController OnCLickUnPause", "wait 2");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ReplayNextAndHomeLoadTheirScenesAndAskForAnAd () {
		Play (0);
		ClearWaves ();
		UIController first = Find<UIController> ();
		// Replay reloads the scene, so the first UIController is gone and area 0's start text is
		// back; the ad asked for here has no video, the one after Next has.
		Run ("UIController OnCLickReplay", "wait 0.04");
		Assert.True (first == null);
		Assert.Equal ("Clear the harbour before the clock runs out", TextOf ("startLevelText"));
		Assert.Contains ("Ads: an interstitial would show (video False)", Printed);
		Run ("UIController OnCLickLevelStart");
		ClearWaves ();
		Run ("UIController OnCLickNextLevel", "wait 0.04");
		Assert.Equal ("Take your time, and spare the villagers", TextOf ("startLevelText"));
		Assert.Contains ("Ads: an interstitial would show (video True)", Printed);
		Run ("UIController OnCLickHome", "wait 0.04");
		Assert.NotNull (Shown ("mainMenu"));
	}

	[Fact]
	public void AVideoAfterGameOverRevivesTheGameAndCountsTheTimeUsedBefore () {
		Play (0);
		// 61 s is past area 0's limit, so the game is over.
		Run ("wait 61");
		Assert.NotNull (Shown ("gameOverDialog"));
		Run ("UIController OnCLickWatchVideo", "wait 2");
		Assert.Null (Shown ("gameOverDialog"));
		Assert.Equal ("57", TextOf ("hudTimeText"));
		// Killed with 57 left, and the video watched before time stops: the clock runs on, and the
		// result counts all three runs (60 + 3 + 3).
		Run ("LevelsController LevelFaild", "wait 1.1");
		Assert.NotNull (Shown ("gameOverDialog"));
		Run ("UIController OnCLickWatchVideo", "wait 2");
		Assert.Equal ("57", TextOf ("hudTimeText"));
		ClearWaves ();
		Assert.Equal ("66 sec", TextOf ("usedTimeText"));
		// 1 star x 100 + 2 headshots x 100 + 2 friendlies x 50
		Assert.Equal ("400", TextOf ("CashText"));
	}

	[Fact]
	public void AHeadshotShowsItsEffect () {
		Play (0);
		Run ("UIController enableHeadShotEffect");
		Assert.NotNull (Shown ("headShotEffect"));
	}

	[Fact]
	public void ShareWritesAScreenshotAndSendsTheIntent () {
		// Older screenshots are deleted so that Single finds just the one from this share.
		foreach (string old in Directory.GetFiles (Application.persistentDataPath, "*.png")) {
			File.Delete (old);
		}
		Play (0);
		ClearWaves ();
		Run ("ShareChanged Clicked");
		byte[] png = File.ReadAllBytes (Directory.GetFiles (Application.persistentDataPath, "*.png").Single ());
		Assert.Equal (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take (8));
		// IHDR: width 720, height 1280
		Assert.Equal (new byte[] { 0, 0, 2, 208, 0, 0, 5, 0 }, png.Skip (16).Take (8));
		Assert.Contains ("Android: com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", Printed);
	}

	[Fact]
	public void ClearingTheSaveWipesThePrefsWhenGameplayOpens () {
		// Start(true) asks for the save to be cleared, yet the cash stays 5000 on the menus and
		// reads 0 only once an area is loaded.
		Program.Start (true);
		Run ("MainUIController OnClickPlay", "MainUIController OnClickGunSelectionPlay");
		Assert.Equal (5000, PrefsManager.getTotalCash ());
		Run ("LevelSelection0 loadLevel");
		Assert.Equal (0, PrefsManager.getTotalCash ());
		Assert.Equal ("", PrefsManager.getFirstTimePlay ());
	}
}
