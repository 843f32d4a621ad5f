using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, in its order.
public class JobTests
{
	[Fact]
	public void ServicesSeedTheSavesLoadTheBannerInPlayAndSignIn()
	{
		// The menu's output is everything Open printed, including the services' Awake and Start,
		// so the banner load and the sign-in appear there. Both saves are expected to read back as
		// 0.
		string menu = Game.Start();
		Assert.Equal(0, Game.Saved("crystalCount.es"));
		Assert.Equal(0, Game.Saved("timerCount.es"));
		Assert.Contains("Banner loaded", menu);
		Assert.Contains("Play Games: signed in", menu);
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		// With no initial.es, levelDecider opens the tutorial. The output of that click and the
		// Escape together must show the banner and the interstitial being let go.
		string help = Game.Run("click levelDecider", "key Escape");
		Assert.Contains("Banner hidden", help);
		Assert.Contains("Banner destroyed", help);
		Assert.Contains("Interstitial destroyed", help);
		Assert.True(googleplayserviceScript.interstitial.IsLoaded());
		Assert.False(Engine.quit);
		// On the main menu, by contrast, Escape quits.
		Game.Start();
		Game.Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PlayOpensTheTutorialUntilItHasBeenPlayedThenTheRun()
	{
		Game.Start();
		// The click runs one frame, and a LoadLevel queued in it takes effect at that frame's end,
		// so the scene name is already "help".
		Game.Run("click levelDecider");
		Assert.Equal("help", Application.loadedLevelName);
		Game.Start();
		// initial.es marks the tutorial as played, which sends the same click straight to the run.
		Game.Save("initial.es", 1);
		Game.Run("click levelDecider");
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialShowsItsHintsInTurnThenThePlayButton()
	{
		Game.Start();
		// Find skips inactive objects, so null means hidden. The waits add up: at 1.2 s nothing
		// shows, at 1.4 s the image and first text, at 4.7 s slowtext, and at 8.0 s gemtext.
		Game.Run("click levelDecider", "wait 1.2");
		Assert.All(new[] { "Image", "Text", "slowtext", "gemtext", "ButtonTAPPLAY" }, name => Assert.Null(GameObject.Find(name)));
		Game.Run("wait 0.2");
		Assert.NotNull(GameObject.Find("Image"));
		Assert.NotNull(GameObject.Find("Text"));
		Assert.Null(GameObject.Find("slowtext"));
		Game.Run("wait 3.3");
		Assert.NotNull(GameObject.Find("slowtext"));
		Assert.Null(GameObject.Find("gemtext"));
		Game.Run("wait 3.3");
		Assert.NotNull(GameObject.Find("gemtext"));
		// The play button is still inactive, so the click finds no button. After 12 s in all it
		// answers, which is the wait Game.Level1 uses.
		Assert.Contains("no button for playbuttonfn", Game.Run("click playbuttonfn"));
		Game.Run("wait 4", "click playbuttonfn");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.True(ES2.Exists("initial.es"));
	}

	[Fact]
	public void RunLaysTrackAheadWithCrystalsAndRecoloursItAsTheScoreGrows()
	{
		Game.Level1();
		// 12.9 s is 645 frames. The roller's bounds take its start x of -18.67 and the 7 units a
		// second the steering test measures, over 12.8 to 13 s. The camera trails the roller by up
		// to 0.2 on x and sits 1.2 further on z.
		Assert.Contains("track 134,223,195", Game.Run("wait 12.9"));
		Vector3 roller = Game.At("road-roller");
		Assert.InRange(roller.x, -18.67f + 7 * 12.8f, -18.67f + 7 * 13f);
		Assert.InRange(Game.At("Main Camera").x, roller.x - 0.2f, roller.x);
		Assert.Equal(roller.z + 1.2f, Game.At("Main Camera").z, 3);
		Assert.Equal("12m", Game.Text("score"));
		Assert.Empty(Game.All("upcubesmall(Clone)"));
		var ups = Game.All("upcube(Clone)");
		// At least 12 pieces of track exist, and one reaches more than 9 ahead of the roller.
		// Every crystal is tagged coinchild and floats 1.9 above an upcube with the same x and z.
		Assert.True(Game.All("straight(Clone)").Length + ups.Length >= 12);
		Assert.Contains(ups.Concat(Game.All("straight(Clone)")), piece => piece.transform.position.x > roller.x + 9);
		Assert.All(Game.All("coin(Clone)"), coin =>
		{
			Vector3 at = coin.transform.position;
			Assert.Equal("coinchild", coin.tag);
			Assert.Contains(ups, up => up.transform.position.x == at.x && up.transform.position.z == at.z && Math.Abs(at.y - up.transform.position.y - 1.9f) < 1e-4);
		});
		// The achievement is reported as the score reaches 50m, and the new colour shows one frame
		// later. Green 235 is checked as the exact float 235/255f on the first straight clone.
		Assert.Contains("ACHIEVEMENT_ID_1", Game.Until(() => Game.Text("score") == "50m"));
		Assert.Contains("track 255,235,104", Game.Run("wait 0.02"));
		Assert.Equal(235 / 255f, Game.All("straight(Clone)")[0].GetComponent<Renderer>().material.color.g);
		Assert.Contains("ACHIEVEMENT_ID_2", Game.Until(() => Game.Text("score") == "100m"));
		Assert.Contains("track 242,87,91", Game.Run("wait 0.02"));
		Game.Until(() => Game.Text("score") == "150m");
		Assert.Contains("track 191,73,149", Game.Run("wait 0.02"));
	}

	[Fact]
	public void SteeringSwitchesTheHeadingBetweenXAndZ()
	{
		Game.Level1();
		bool alongZ = false;
		// A click plays the bubble sound and a key press does not. Each turn flips the heading,
		// which alongZ tracks. In the next second the roller covers 6.9 to 7.1 along the new axis,
		// and the other coordinate agrees to three decimals.
		foreach (string turn in new[] { "click turnRoller", "key UpArrow", "key UpArrow" })
		{
			Assert.Equal(turn.StartsWith("click"), Game.Run(turn).Contains("PlayOneShot bubble"));
			alongZ = !alongZ;
			Vector3 from = Game.At("road-roller");
			Game.Run("wait 1");
			Vector3 to = Game.At("road-roller");
			Assert.InRange(alongZ ? to.z - from.z : to.x - from.x, 6.9f, 7.1f);
			Assert.Equal(alongZ ? from.x : from.z, alongZ ? to.x : to.z, 3);
		}
	}

	[Fact]
	public void CrystalsCountHideAndBurstAndAreRemovedBehind()
	{
		Game.Level1();
		Game.Until(() => Game.All("coin(Clone)").Length > 0);
		// The list is taken before the hit, because All sees only active objects and the collected
		// crystal is then hidden, not destroyed.
		var coins = Game.All("coin(Clone)");
		Assert.Contains("PlayOneShot coincollide", Game.Run("hit coin(Clone)"));
		Assert.Equal("1", Game.Text("counttimer"));
		// Positions are compared through ToString, so only to one decimal.
		var hidden = coins.Single(coin => !coin.activeSelf);
		var burst = Assert.Single(Game.All("paricles(Clone)"));
		Assert.Equal("particlechild", burst.tag);
		Assert.Equal(hidden.transform.position.ToString(), burst.transform.position.ToString());
		Game.Collect();
		Assert.Equal("2", Game.Text("counttimer"));
		Game.Run("wait 1.6");
		// 1.6 s later the burst clone is gone while the template stays. After 5 more seconds no
		// crystal clone lies more than 9 behind the roller, and the coin template stays too.
		Assert.Empty(Game.All("paricles(Clone)"));
		Assert.NotNull(GameObject.Find("paricles"));
		Game.Run("wait 5");
		Assert.All(Game.All("coin(Clone)"), coin => Assert.True(coin.transform.position.x + 9 >= Game.At("road-roller").x));
		Assert.NotNull(GameObject.Find("coin"));
	}

	[Fact]
	public void RocksBurstWhenHitAndAreRemovedBehind()
	{
		Game.Level1();
		Vector3 rock = Game.At("rock");
		Game.Run("hit rock");
		// A hit rock is no longer found, and one burst clone appears in its place.
		Assert.Null(GameObject.Find("rock"));
		var burst = Assert.Single(Game.All("alarmparticles(Clone)"));
		Assert.Equal("particlechild", burst.tag);
		Assert.Equal(rock.ToString(), burst.transform.position.ToString());
		// In a fresh run the unhit rock at x 0 is still there after 3.9 s and gone by 4.2 s. At 7
		// units a second from -18.67, the roller is 9 past the rock after 27.67 / 7, about 3.95 s.
		Game.Level1();
		Game.Run("wait 3.9");
		Assert.NotNull(GameObject.Find("rock"));
		Game.Run("wait 0.3");
		Assert.Null(GameObject.Find("rock"));
	}

	[Fact]
	public void SlowDownSpendsASavedTimerFirstSlowsTheRollerAndCyclesTheClock()
	{
		// The timer is saved before the run starts. Clicking slow changes the track colour at
		// once, and the slow button then shows sprite11 at 1.1 s and sprite2 at 3.1 s.
		Game.Level1(() => Game.Save("timerCount.es", 1));
		Assert.Contains("track 146,232,149", Game.Run("click slowRoller"));
		Assert.Equal("3", Game.Text("timerno"));
		Game.Run("wait 1.1");
		Assert.Equal("sprite11", Game.Sprite("slow"));
		float x = Game.At("road-roller").x;
		Game.Run("wait 2");
		Assert.Equal("sprite2", Game.Sprite("slow"));
		// Slowed, the roller covers 5.7 to 6.1 in 2 s, about 3 a second against the usual 7. The
		// usual speed comes back along with the first colour and the original sprite 15.1 s after
		// the click.
		Assert.InRange(Game.At("road-roller").x - x, 5.7f, 6.1f);
		Assert.Contains("track 134,223,195", Game.Run("wait 12"));
		Assert.Equal("original", Game.Sprite("slow"));
		x = Game.At("road-roller").x;
		Game.Run("wait 1");
		Assert.InRange(Game.At("road-roller").x - x, 6.9f, 7.2f);
		Game.Die();
		// Dying saves the timer count, and the one saved timer was spent, so 0 remains.
		Assert.Equal(0, Game.Saved("timerCount.es"));
	}

	[Fact]
	public void DeathStopsTheRunSavesAndOpensGameOver()
	{
		Game.Level1(() => Game.Save("timerCount.es", 2));
		Game.Collect();
		Game.Run("click slowRoller");
		// fall plays the game-over sound within the one frame that command runs.
		Assert.Contains("PlayOneShot gameover", Game.Run("fall"));
		string score = Game.Text("score");
		float x = Game.At("road-roller").x;
		// For the next 1.9 s the scene, score and roller x stay as they were. By 2.1 s game over
		// has opened, with the one collected crystal saved and one of the two saved timers left.
		Game.Run("wait 1.9");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Equal(score, Game.Text("score"));
		Assert.Equal(x, Game.At("road-roller").x);
		Game.Run("wait 0.2");
		Assert.Equal("gameover", Application.loadedLevelName);
		Assert.Equal(1, Game.Saved("crystalCount.es"));
		Assert.Equal(1, Game.Saved("timerCount.es"));
		Game.Level1();
		// In the run, Escape goes back to the main menu instead of quitting.
		Game.Run("key Escape");
		Assert.Equal("play", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverShowsTheScoreAndLeadsBackToTheRunOrTheMenu()
	{
		Game.Level1();
		Game.Run("wait 2.5");
		Game.Die();
		// After 2.5 s in the run, the score shown on game over is 2.
		Assert.Equal("2", Game.Text("thiscore"));
		string restart = Game.Run("click restartgame");
		Assert.Equal("level1", Application.loadedLevelName);
		// Splitting on a phrase gives one more part than it has matches, so this asks for exactly
		// two interstitial releases in the restart's output.
		Assert.Equal(2, restart.Split("Interstitial destroyed").Length - 1);
		Game.Die();
		Game.Run("click backToMain");
		Assert.Equal("play", Application.loadedLevelName);
	}

	[Fact]
	public void LeaderboardAndAchievementsOpenAndGameOverSubmitsTheScore()
	{
		Game.Start();
		Assert.Contains("Play Games achievements", Game.Run("click showAchievement"));
		Assert.Contains("Play Games leaderboard LEADERBOARD_ID", Game.Run("click showLeaderboard"));
		Game.Level1();
		Game.Run("wait 2.5");
		Game.Die();
		string submitted = Game.Run("click submitscore");
		// The score line must appear, at index 0 or later, and come no later than the leaderboard
		// line, so the score is reported before the leaderboard opens. A missing leaderboard line
		// gives -1 and fails the range.
		Assert.InRange(submitted.IndexOf("Play Games: score 2 to LEADERBOARD_ID"), 0, submitted.IndexOf("Play Games leaderboard LEADERBOARD_ID"));
	}

	[Fact]
	public void RateAndNoAdsOpenTheirStorePages()
	{
		Game.Start();
		string rate = Game.Run("click rateGame"), noads = Game.Run("click noads");
		Assert.StartsWith("OpenURL market://details?id=", rate);
		Assert.StartsWith("OpenURL market://details?id=", noads);
		// Both outputs start with a store link, but their first lines differ, so the two buttons
		// open different pages.
		Assert.NotEqual(rate.Split('\n')[0], noads.Split('\n')[0]);
	}

	[Fact]
	public void ChallengeFriendsSharesTheScreenshot()
	{
		Game.Level1();
		Game.Die();
		string shared = Game.Run("click challengeFriends");
		string screenshot = Application.persistentDataPath + "/Screenshot.png";
		Assert.Contains("CaptureScreenshot " + screenshot, shared);
		Assert.Contains("setAction(android.content.Intent.ACTION_SEND)", shared);
		Assert.Contains("putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + screenshot + "))", shared);
		Assert.Contains("putExtra(android.content.Intent.EXTRA_SUBJECT, ", shared);
		Assert.Contains("putExtra(android.content.Intent.EXTRA_TEXT, ", shared);
		Assert.Contains("setType(image/png)", shared);
		Assert.Contains("currentActivity.startActivity(android.content.Intent)", shared);
	}

	[Fact]
	public void StoreShowsTheSavesAndSellsATimerForFiftyCrystals()
	{
		Game.Start();
		Game.Save("crystalCount.es", 50);
		Game.Save("timerCount.es", 2);
		Game.Run("click gotoStore");
		// Buying costs 50 crystals and adds one timer. The screen goes from 5 to 6 timers left and
		// the save from 2 to 3, while both crystal counts drop to 0.
		Assert.Equal("you have 50", Game.Text("gembalance"));
		Assert.Equal("timers left : 5", Game.Text("timerBal"));
		Game.Run("click gembuymaths");
		Assert.Equal("you have 0", Game.Text("gembalance"));
		Assert.Equal("timers left : 6", Game.Text("timerBal"));
		Assert.Equal(0, Game.Saved("crystalCount.es"));
		Assert.Equal(3, Game.Saved("timerCount.es"));
		Game.Run("click backToMain");
		Assert.Equal("play", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonSwitchesBetweenItsSprites()
	{
		Game.Start();
		// The sprite names are the field names Make gave the blanks, so each click swaps sprite1
		// and sprite2.
		Game.Run("click ChangeTheDarnSprite");
		Assert.Equal("sprite2", Game.Sprite("sound"));
		Game.Run("click ChangeTheDarnSprite");
		Assert.Equal("sprite1", Game.Sprite("sound"));
	}

	[Fact]
	public void MarkerMovesAndPrintsThePlace()
	{
		Game.Level1();
		// SendMessage passes the Vector3 as the message's single argument. Capture keeps what
		// print wrote, and Vector3 prints with one decimal in the invariant culture.
		string said = Game.Capture(() => GameObject.Find("spherepos").SendMessage("changepos", new Vector3(1, 2, 3)));
		Assert.Equal("CHANGED POS TO (1.0, 2.0, 3.0)", said.Trim());
		Assert.Equal("(1.0, 2.0, 3.0)", Game.At("spherepos").ToString());
	}
}
