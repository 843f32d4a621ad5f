/*
 * xUnit facts drive the game through Game helpers, using Level1 or Start and then Run with text
 * commands such as click, wait and key, plus Die. They check on-screen text, sprites, saved values
 * and the strings that Run and Die return. Between checks each fact restarts with restartgame, or
 * leaves the store and game over with Escape.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void BestScoreIsKeptWhenNoneLowerTieAndHigher()
	{
		Game.Level1();
		Game.Run("wait 2.5");
		Assert.Contains("Play Games: score 2 to LEADERBOARD_ID", Game.Die());
		Assert.Equal("2", Game.Text("bestscore"));
		Assert.Equal(2, ES2.Load<int>("BEST.es?encrypt=true&password=PASSWORD"));
		Game.Run("click restartgame");
		string lower = Game.Die();
		Assert.Equal("0", Game.Text("thiscore"));
		Assert.Equal("2", Game.Text("bestscore"));
		Assert.DoesNotContain("score 0 to", lower);
		Game.Run("click restartgame", "wait 2.5");
		string tie = Game.Die();
		// Split gives one more piece than there are matches, so this counts how often the score-2
		// submission appears in the tie's output; two are expected.
		Assert.Equal(2, tie.Split("Play Games: score 2 to LEADERBOARD_ID").Length - 1);
		Game.Run("click restartgame", "wait 4.5");
		Assert.Contains("Play Games: score 4 to LEADERBOARD_ID", Game.Die());
		Assert.Equal("4", Game.Text("bestscore"));
		Assert.Equal(4, ES2.Load<int>("BEST.es?encrypt=true&password=PASSWORD"));
	}

	[Fact]
	public void FortyNineCrystalsBuyNoTimer()
	{
		Game.Start();
		// With 49 saved crystals the purchase must leave the balance, the timer label and both
		// saved counts unchanged.
		Game.Save("crystalCount.es", 49);
		Game.Run("click gotoStore", "click gembuymaths");
		Assert.Equal("you have 49", Game.Text("gembalance"));
		Assert.Equal("timers left : 3", Game.Text("timerBal"));
		Assert.Equal(49, Game.Saved("crystalCount.es"));
		Assert.Equal(0, Game.Saved("timerCount.es"));
	}

	[Fact]
	public void TimerButtonIgnoresASecondPressAndShowsSprite1WhenNoneAreLeft()
	{
		Game.Level1();
		// Two back-to-back presses spend only one timer; each later press, after a 15 second wait,
		// spends one until none are left.
		Game.Run("click slowRoller", "click slowRoller");
		Assert.Equal("2", Game.Text("timerno"));
		Game.Run("wait 15", "click slowRoller", "wait 15", "click slowRoller", "wait 15");
		Assert.Equal("0", Game.Text("timerno"));
		Assert.Equal("original", Game.Sprite("slow"));
		Game.Run("click slowRoller");
		Assert.Equal("sprite1", Game.Sprite("slow"));
	}

	[Fact]
	public void OnlyEveryFifthDeathShowsTheInterstitial()
	{
		Game.Level1();
		// Deaths one to four must not show the interstitial; only the fifth does.
		for (int death = 1; death <= 5; death++)
		{
			Assert.Equal(death == 5, Game.Die().Contains("Interstitial shown"));
			Game.Run("click restartgame");
		}
	}

	[Fact]
	public void BackInTheStoreAndOnGameOverWaitsForTheAdThenQuitsWhenItCloses()
	{
		Game.Start();
		Game.Run("click gotoStore");
		// In both places the first Escape neither shows an ad nor quits; the second shows the
		// interstitial and sets Engine.quit.
		Assert.DoesNotContain("Interstitial", Game.Run("key Escape"));
		Assert.False(Engine.quit);
		Assert.Contains("Interstitial shown", Game.Run("key Escape"));
		Assert.True(Engine.quit);
		Game.Level1();
		Game.Die();
		Assert.False(Engine.quit);
		Assert.DoesNotContain("Interstitial", Game.Run("key Escape"));
		Assert.False(Engine.quit);
		Assert.Contains("Interstitial shown", Game.Run("key Escape"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MutedRollerPlaysNoSound()
	{
		Game.Level1(() => Game.Run("click ChangeTheDarnSprite"));
		// One crystal must be saved from Collect, and the whole run's output must contain no
		// PlayOneShot call.
		string run = Game.Collect() + Game.Run("click turnRoller") + Game.Die();
		Assert.Equal("1", Game.Saved("crystalCount.es").ToString());
		Assert.DoesNotContain("PlayOneShot", run);
	}
}
